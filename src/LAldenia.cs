/*
 * The module's start: the game's scene holds LAldenia, whose Awake and Start Unity calls. Start
 * initialises items, rank, the log sender and the account and pay back ends, then asks for the
 * package list. The game hands in its side through mInf.
 */
using System;
using GARVEMEX;
using UnityEngine;

public class LAldenia : MonoBehaviour
{
    public static LAldenia Instance;

    public string chanelId;
    public string testUidOnPC;
    public string UID;
    public string NickName;
    /// <summary>
    /// 编辑器中的测试服务器
    /// </summary>
    public string testServerUrl = "http://games.example:8100/bear/";

    public IGameInterface mInf;
    public LLogSender mLogSender;
    public string packageListData;

    public int appId
    {
        get { return LBaseData.appId; }
        set { LBaseData.appId = value; }
    }

    public bool IsHaveInternet
    {
        get { return Application.internetReachability != NetworkReachability.NotReachable; }
    }

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        gameObject.AddComponent<LJavaInterface>();
    }

    void Start()
    {
        LItemManager.Instance.Initialize();
        LRank.Initialize();
        mLogSender = new LLogSender();
        mLogSender.Initialize();
        GARVEMEXControl.getJoy().doInitJoy();
        GARVEMEXControl.getPay().doInitPay();
        LJavaInterface.self.OnPayResultHandle += LPayment.Instance.OnPayResult;
        GARVEMEXControl.getJoy().getPackageListData(onGotPackageListData);
    }

    public void onGotPackageListData(string data)
    {
        packageListData = data;
        LLog.d("onGotPackageListData : " + data);
    }

    /// <summary>
    /// 发放服务器奖励, data 为 itemId_count 以逗号分隔
    /// </summary>
    public void giveUserReward(string data)
    {
        foreach (string entry in data.Split(','))
        {
            string[] kv = entry.Split('_');
            int itemId, count;
            if (kv.Length >= 2 && int.TryParse(kv[0], out itemId) && int.TryParse(kv[1], out count))
            {
                LItemManager.Instance.AddItem(itemId, count);
            }
        }
    }

    public int GetNeverReadMailNum()
    {
        return GARVEMEXControl.getJoy().GetUnReadMailNum();
    }

    public void GetGameRank(Action<string> callBack)
    {
        GARVEMEXControl.getJoy().GetGameRank(callBack);
    }

    public string getChannelID()
    {
        return GARVEMEXControl.getJoy().getChannelID();
    }

    /// <summary>
    /// 设备上 SDK 通过 SDKCallback.GetMaxScore 读取最高分
    /// </summary>
    public void submitRankScore(int score)
    {
        LLog.d("submitRankScore : " + score);
    }
}
