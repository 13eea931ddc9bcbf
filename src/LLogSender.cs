/*
 * Reports analytics events through the GARVEMEXControl.getLog() object: play or death, consume,
 * payment, page jump and product output. Every sender keeps one order: InitLog for its LLogType,
 * then a typed send call and a series of named CallMethod setters, then SendLog for the same type.
 * Initialize must run first, so that successful payments and coin or diamond decreases raised
 * elsewhere reach sendPaymentLog and sendConsumeLog through OnPayResult and OnItemCountChanged.
 * Five of the seven senders return early when LAldenia.Instance reports no internet; SendPageLog
 * and send307ProductLog skip that check.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GARVEMEX;
public class LLogSender
{
    internal void Initialize ()
    {
        Debug.Log ("LogSender Initialize");
        // Nothing in this class unsubscribes these handlers, and a second Initialize adds
        // OnPayResult to the event again.
        LPayment.Instance.OnPayEvent += OnPayResult;
        LGameEventDispatcher.addListener (LItemCountChangeEvent.EVENT_TAG, OnItemCountChanged);
        GARVEMEXControl.getLog ().doInitLog ();
        Debug.Log ("LogSender Initialize end");
    }

    /// <summary>
    /// 初始化资源ID
    /// </summary>
    /// <param name="type">Type.</param>
    private void InitLog (LLogType type)
    {
        GARVEMEXControl.getLog ().InitLog (type);
    }
    /// <summary>
    /// 发送日志
    /// </summary>
    /// <param name="type">Type.</param>
    private void SendLog (LLogType type)
    {
        GARVEMEXControl.getLog ().SendLog (type);
    }

    
    /// <summary>
    /// 发送开始游戏日志
    /// </summary>
    public void SendStartGameLog()
    {
        // Start-of-game marker: result code -100 sets it apart from the 1 or 0 codes of the bool
        // overload, and -1 or 0 fill the fields that have no value yet.
        sendPlayLog(-100,-1,-1f,-1f,0,0);
    }

    /// <summary>
    /// 开始游戏,玩家死亡调用接口上报日志   发送死亡日志
    /// </summary>
    public void sendPlayLog(bool isWin, int reviveCount, float distance, float score,int gameTimeSeconds, int coinCollection)
    {
        // Maps the outcome to the result code sent as setDeathResult: 1 for a win, 0 for a loss.
        sendPlayLog(isWin?1:0, reviveCount, distance, score, gameTimeSeconds, coinCollection);
    }

    /// <summary>
    /// 开始游戏,玩家死亡调用接口上报日志   发送死亡日志
    /// </summary>
    private void sendPlayLog(int code, int reviveCount, float distance, float score,int gameTimeSeconds, int coinCollection)
	{
        // Without a connection the event is dropped here; nothing in this class keeps it for a
        // later send.
        if (!LAldenia.Instance.IsHaveInternet) return;
        //初始化日志资源ID
        InitLog(LLogType.死亡日志);

        // Level comes from GetGameLevel(false), or -1 when mInf is not set; the same value is
        // later sent as setDeathRoadName.
        int level = LAldenia.Instance.mInf== null ?-1: LAldenia.Instance.mInf.GetGameLevel(false);
		// Distance and score are truncated toward zero by the int casts, so 123.9 becomes 123; the
		// setters below use the same casts, so both paths carry equal values.
		GARVEMEXControl.getLog().sendPlayLog(code, reviveCount, (int)distance, level, (int)score, gameTimeSeconds, coinCollection);

        //设置基本信息
        GARVEMEXControl.getLog().CallMethod("setDeathScore", (int)score);
        GARVEMEXControl.getLog().CallMethod("setDeathDistance", (int)distance);
        GARVEMEXControl.getLog().CallMethod("setDeathRoadName", level);
        //设置日志
        GARVEMEXControl.getLog().CallMethod("setDeathRevieveCount", reviveCount);
        GARVEMEXControl.getLog().CallMethod("setDeathCoinCollection", coinCollection);
        GARVEMEXControl.getLog().CallMethod("setDeathGameTime", gameTimeSeconds);
        GARVEMEXControl.getLog().CallMethod("setDeathResult", code);
        //发送日志
        this.SendLog(LLogType.死亡日志);
    }


    /// <summary>
    /// 消费一个物品，东西越少，买东西越快
    /// </summary>
    /// <param name="costCoinOrDiamondCount">Cost count.钻石数量或者金钱数量</param>
    /// <param name="costItemId">Cost item identifier.</param>
    public void sendConsumeLog(int costCoinOrDiamondCount, int costItemId, LogData data)
    {
        if (!LAldenia.Instance.IsHaveInternet) return;
        // Malformed data is reported but still sent. Only a null LogData is replaced by an
        // Undefine placeholder with -1 fields, so an empty non-null LogData goes on unchanged.
        if (LogData.IsNullOrEmpty(data))
        {
            LLog.e("调用消费 " + costCoinOrDiamondCount + "个" + LItemManager.Instance.GetItem(costItemId).name + " 的日志数据不规范，请检查输出LOG");
            if (data == null) data = LogData.Get(LPayReason.Undefine,-1,-1,-1);
        }
        //消费类日志3个字段，10个动态字段
        //初始化资源ID
        InitLog(LLogType.消费日志);

        // level uses GetGameLevel(true) and levelRemain uses GetGameLevel(false); both fall back
        // to -1 when mInf is not set.
        int level = LAldenia.Instance.mInf == null ? -1 : LAldenia.Instance.mInf.GetGameLevel(true);
		int levelRemain = LAldenia.Instance.mInf == null ? -1 : LAldenia.Instance.mInf.GetGameLevel(false);

        // The first argument is true only for LPayReason.购买物品, which marks a purchase rather than
        // plain consumption. GetData packs type and forItemId into one string.
        GARVEMEXControl.getLog().sendConsumeLog(data.type == (int) LPayReason.购买物品, GetData(data), costItemId, data.forItemId, levelRemain, costCoinOrDiamondCount, data.pageName, level);

        //设置其他信息
        GARVEMEXControl.getLog().CallMethod("setConsumeHeroId", GetData(data));
        GARVEMEXControl.getLog().CallMethod("setConsumeCardNum", costItemId);
        GARVEMEXControl.getLog().CallMethod("setConsumeItemId", data.forItemId);
        GARVEMEXControl.getLog().CallMethod("setConsumeDistance", levelRemain);
        GARVEMEXControl.getLog().CallMethod("setConsumeDiamondNum", costCoinOrDiamondCount);
        GARVEMEXControl.getLog().CallMethod("setConsumePath", data.pageName);
        GARVEMEXControl.getLog().CallMethod("setConsumeMaxLevel", level);
        //发送日志
        this.SendLog(LLogType.消费日志);
    }

    /// <summary>
    /// 付费规则！
    /// if(结果为成功) ---->callback("发送计费日志" + chargeId)
    /// Else  ------> do noting
    /// 付费0-10个钻石 sms-1 
    /// 付费11-255个钻石 sms-2
    /// 付费255个以上 sms-3 
    /// </summary>
    /// <param name="chargeId">Charge identifier.</param>

    public void sendPaymentLog(int chargeId, LogData data)
    {
        if (!LAldenia.Instance.IsHaveInternet) return;
        if (LogData.IsNullOrEmpty(data))
        {
            LLog.e("调用计费点"+ chargeId + " 的日志数据不规范，请检查输出LOG");
            if (data == null) data = LogData.Get(LPayReason.Undefine, -1, -1, -1);
        }
        //这边添加try catch   是负责玩家付费超额的时候   钱币ID和花费钱币的数量有可能被服务器最大配置的上限处理了
        //你们那边可能因为因为上限的限制而导致配置表越界报错
        try
        {
            LChargeItem charge = LPaymentConfigManager.GetCharge(chargeId);
            // A missing charge config yields money -1 instead of an error.
            float money = charge == null ? -1f : charge.money;
            //计费类日志2个字段，6个动态字段
            //初始化资源ID
            InitLog(LLogType.计费日志);
            int level = LAldenia.Instance.mInf == null ? -1 : LAldenia.Instance.mInf.GetGameLevel(true);
            int levelRemain = LAldenia.Instance.mInf == null ? -1 : LAldenia.Instance.mInf.GetGameLevel(false);
            //设置基本信息
            GARVEMEXControl.getLog().sendPaymentLog(chargeId, GetData(data), money, levelRemain, data.pageName, level);
            //设置其他信息
            GARVEMEXControl.getLog().CallMethod("setChargeId", chargeId);
            GARVEMEXControl.getLog().CallMethod("setChargeHeroId", GetData(data));
            GARVEMEXControl.getLog().CallMethod("setChargeMoney", money);
            GARVEMEXControl.getLog().CallMethod("setChargeLevel", levelRemain);
            GARVEMEXControl.getLog().CallMethod("setChargePath", data.pageName);
            GARVEMEXControl.getLog().CallMethod("setChargeMaxLevel", level);
            //发送日志
            this.SendLog(LLogType.计费日志);
        }
        catch (Exception ex)
        {
            // Any exception from the config lookup or the log calls is swallowed and printed only
            // at debug level. The payment event is then not sent, possibly after InitLog and some
            // setters have already run.
            LLog.d("sendPaymentLog Exception ===="+ex.StackTrace);
        }
    }

    /// <summary>
    /// 发送界面打开日志，目前为角色界面和消费界面打开时调用
    /// </summary>
    internal void SendPageShownLog(Dictionary<int,int> data)
    {
    }

    /// <summary>
    /// 发送界面跳转日志
    /// </summary>
    /// <param name="isPage">If set to <c>true</c> is page.</param>
    /// <param name="from">From.</param>
    /// <param name="to">To.</param>
    public void SendPageLog(bool isPage, string from, string to, string mark)
    {
        // Unlike the play, consume and payment senders, this runs with no internet check.
        LLog.d("发送界面跳转日志 ： " + from +"__"+ to+"__"+mark);
        //初始化资源ID
        InitLog(LLogType.页面跳转日志);
		GARVEMEXControl.getLog().SendPageLog(isPage,from,to,mark);

        //设置基本信息
        GARVEMEXControl.getLog().CallMethod("setPageType", isPage?1:2);
        GARVEMEXControl.getLog().CallMethod("setPageFrom", from);
        GARVEMEXControl.getLog().CallMethod("setPageTo", to);
        GARVEMEXControl.getLog().CallMethod("setPageRemark", mark);

        //发送日志
        this.SendLog(LLogType.页面跳转日志);
    }

    /// <summary>
    /// Joins type and forItemId with an underscore, so type 1 and forItemId 30 give "1_30"; null
    /// data gives "-1_-1".
    /// </summary>
    private string GetData(LogData data)
    {
        if (data == null)
            return "-1_-1";
        return data.type + "_" + data.forItemId;
    }

    /**********************************************************************/


    /// <summary>
    /// 3.0.7用
    /// 发送消费日志 玩家消费的时候调用接口上报日志
    /// </summary>
    /// <param name="costType">消费类型1：花钱买物品   0：消耗物品</param>
    /// <param name="costForItem">购买的物品 </param>
    /// <param name="costCount">大量</param>
    /// <param name="costItemId">钱币类型 1：钻石 2：金币</param>
    /// <param name="countAfterCost">消费后剩余的数量</param>
    /// <param name="levelAfterCost">消费后的等级</param>
    /// <param name="pageId">页面id   玩家消费物品的页面Id</param>
    public void send307ConsumeLog(LPayReason costType, int costForItem, int costCount, int costItemId, int countAfterCost, int levelAfterCost, int pageId)
    {
        if (!LAldenia.Instance.IsHaveInternet) return;
        //初始化资源ID
        InitLog(LLogType.消费日志);
		// Builds the same "type_item" shape as GetData, but the type is reduced to 1 for a
		// purchase or 0 otherwise, so buying item 30 gives "1_30".
		string value = costType == LPayReason.购买物品 ? "1_" + costForItem : "0_" + costForItem;

		GARVEMEXControl.getLog().send307ConsumeLog(costType == LPayReason.购买物品, value,costForItem,costCount,costItemId,countAfterCost,levelAfterCost,pageId);

        //设置基本信息
        GARVEMEXControl.getLog().CallMethod("setConsumeCardNum", costItemId);
        GARVEMEXControl.getLog().CallMethod("setConsumeItemId", costForItem);

        GARVEMEXControl.getLog().CallMethod("setConsumeHeroId", value);
        GARVEMEXControl.getLog().CallMethod("setConsumeDiamondNum", costCount);
        GARVEMEXControl.getLog().CallMethod("setConsumeDistance", countAfterCost);
        GARVEMEXControl.getLog().CallMethod("setConsumeMaxLevel", levelAfterCost);
        GARVEMEXControl.getLog().CallMethod("setConsumePath", pageId);

        //发送日志
        this.SendLog(LLogType.消费日志);
    }

    /// <summary>
    /// 3.0.7 发送死亡日志 玩家死亡调用接口上报日志
    /// </summary>
    /// <param name="result">死亡结果  10真实死 11假死（复活）20真实胜利 21假胜利（获得新奖励）</param>
	/// <param name="costItemId">花费的物品      1101 大量花费物品用（;;;）   1102 复活和翻倍消费用（_）1103&1303商店 1302 粉碎 1102  1305无限币</param>
    /// <param name="itemCostCount">花费物品数量     1101时   消费100分花1000金币复活一次  1104花费的物品数（5个勾玉，26个金币，30个勾玉用了多少个，24个金币用了多少个）1103 1302花费的物品数量    1105花费物品个数，1个气球，12个金币，50秒无限币时间，150秒无限币时间</param>
    /// <param name="modeName">玩法名称（速通，隐藏）  宝箱路线还是速通路线（1门最左边宝箱，2门最间宝箱，0速通）死亡时胜利或者失败1303 1304类型  1303 1304 0同上  1305死亡时当前的游戏状态jump/float/swim其中一个</param>
    /// <param name="diamondNumRemain">玩家的当前余额   游戏中获得或者消耗的钻石数量</param>
    /// <param name="roleIds">死亡时的角色Id </param>
    /// <param name="playerLevel">玩家的当前等级</param>
	/// <param name="gameTimeSeconds">游戏时长</param>
    public void send307PlayLog(int result, int costItemId, int itemCostCount, int modeName, int diamondNumRemain, string roleIds, int playerLevel, int gameTimeSeconds)
    {
        if (!LAldenia.Instance.IsHaveInternet) return;
        //初始化日志资源ID
        InitLog(LLogType.死亡日志);
        GARVEMEXControl.getLog().send307PlayLog(result,costItemId,itemCostCount,modeName,diamondNumRemain,roleIds,playerLevel,gameTimeSeconds);

        // costItemId is sent as a string through concatenation with "", while the other death
        // fields stay ints. itemCostCount reuses the revive-count setter, and playerLevel reuses
        // the path setter.
        GARVEMEXControl.getLog().CallMethod("setDeathItemCosts", "" + costItemId);
        GARVEMEXControl.getLog().CallMethod("setDeathRevieveCount", itemCostCount);
        GARVEMEXControl.getLog().CallMethod("setDeathRoadName", modeName);
        GARVEMEXControl.getLog().CallMethod("setDeathResult", result);
        GARVEMEXControl.getLog().CallMethod("setDeathDiamondNum", diamondNumRemain);
        GARVEMEXControl.getLog().CallMethod("setDeathItems", roleIds);
        GARVEMEXControl.getLog().CallMethod("setDeathGameTime", gameTimeSeconds);
        GARVEMEXControl.getLog().CallMethod("setDeathPath", playerLevel);

        //发送日志
        this.SendLog(LLogType.死亡日志);
    }

    /// <summary>
    /// 3.0.7 发送产出日志 收集产出类日志
    /// </summary>
    /// <param name="type">日志类型</param>
	/// <param name="items">获得的新物品,物品用大分号隔开,一共41个物品.29-31,50-63,110-122</param>
    /// <param name="param1">新角色（随机产出NPC时）写入NPCID</param>
    /// <param name="param2">随机产出的表情或者BGM，对应BGM对应随机表的BGMID</param>
    public void send307ProductLog(int type, string items, string param1, string param2)
    {
        //初始化日志资源ID
        InitLog(LLogType.产出日志);
        // There is no internet check here, so product events are attempted even offline.
        GARVEMEXControl.getLog().send307ProductLog(type,items,param1,param2);

        //设置基本信息
        GARVEMEXControl.getLog().CallMethod("setOutPutType", type);
        GARVEMEXControl.getLog().CallMethod("setOutPutItems", items);
        GARVEMEXControl.getLog().CallMethod("setOutPutParam", param1);
        GARVEMEXControl.getLog().CallMethod("setOutPutParam2", param2);

        //发送日志
        this.SendLog(LLogType.产出日志);
    }
    //付费成功回调
    void OnPayResult(bool result, int charId, float money, LogData data)
    {
        // Only successful payments are logged; failed ones are ignored.
        if (result)
        {
            sendPaymentLog(charId, data);
        }
    }
    //物品数量发生改变回调
    void OnItemCountChanged(object sender, LGameEvent evt)
    {
        LItemCountChangeEvent e = (LItemCountChangeEvent)evt;
        // Only coin and diamond changes count, and only decreases. The negative change is flipped,
        // so nums -50 is logged as a consume of 50.
        if (e.itemId == Constants.COIN || e.itemId == Constants.DIAMOND)
        {
            if (e.nums < 0)
            {
                this.sendConsumeLog(-e.nums , e.itemId , e.mLogData);
            }
        }
    }
    /// <summary>
    /// Same filter and sign flip as OnItemCountChanged, taking the fields as plain arguments
    /// instead of an event.
    /// </summary>
    void OnItemCountChangeEvt(int itemId, int changeNum, LogData data)
    {
        if (itemId == Constants.COIN || itemId == Constants.DIAMOND)
        {
            if (changeNum < 0)
            {
                this.sendConsumeLog(-changeNum, itemId, data);
            }
        }
    }
}
