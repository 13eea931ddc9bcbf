/*
 * Stand-in for the device SDK GMGSDK (sign-in, billing, logs and server settings), not the SDK:
 * the user is a guest of this machine, billing always answers unpaid, server settings answer the
 * caller's default and the log calls print what they were given. Init keeps the game's callback
 * and raises OnGotPackageListDataEvent with an empty list; the rank is built from that callback's
 * max score and the user.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GMGSDK
{
    public static class GMGSDK
    {
        internal static SDKCallback callback;

        public static readonly GMGUser user = new GMGUser();

        public static event Action<string> OnGotPackageListDataEvent;

        public static void Init(SDKCallback sdkCallback)
        {
            callback = sdkCallback;
            OnGotPackageListDataEvent?.Invoke("[]");
        }

        public static void DoCharge(int chargeId, bool isBuyItem, int forItemId, int pageName, Action<bool> result)
        {
            Print("DoCharge", chargeId, isBuyItem, forItemId, pageName, "unpaid");
            result(false);
        }

        public static void ExitGame() { Print("ExitGame"); }
        public static void startMoreGame() { Print("startMoreGame"); }

        public static bool GetServerParamB(string key, bool defaultVal) { return defaultVal; }
        public static int GetServerParamI(string key, int defaultVal) { return defaultVal; }
        public static float GetServerParamF(string key, float defaultVal) { return defaultVal; }
        public static string GetServerParamS(string key, string defaultVal) { return defaultVal; }

        public static void SendStartGameLog() { Print("SendStartGameLog"); }

        public static void SendGameOverLog(bool isWin, int reviveCount, int distance, int score, int gameTimeSeconds,
            int coinCollection)
        {
            Print("SendGameOverLog", isWin, reviveCount, distance, score, gameTimeSeconds, coinCollection);
        }

        public static void SendConsumeLog(bool isBuyItem, int costCount, int costItemId, int forItemId, int pageName)
        {
            Print("SendConsumeLog", isBuyItem, costCount, costItemId, forItemId, pageName);
        }

        public static void SendPageLog(bool isPage, string from, string to, string mark)
        {
            Print("SendPageLog", isPage, from, to, mark);
        }

        internal static void Print(string call, params object[] args)
        {
            Debug.Log("GMGSDK." + call + "(" + string.Join(", ", args) + ")");
        }
    }

    public class GMGUser
    {
        string nickName = "Guest";

        public string getChannelId() { return "0000000"; }
        public string getUid() { return SystemInfo.deviceUniqueIdentifier; }
        public string getNickName() { return nickName; }
        public int getNeverReadMailNum() { return 0; }
        public string getAbout() { return "GMGSDK stand-in"; }
        public string getHelp() { return "GMGSDK stand-in: no help service"; }
        public void getCDKey(string cdKey) { GMGSDK.Print("getCDKey", cdKey); }
        public void showMailDialog() { GMGSDK.Print("showMailDialog"); }

        public void updateUserInfo(string nickName, string phoneNum, Action<bool, string> result)
        {
            this.nickName = nickName;
            result(true, nickName);
        }

        /// <summary>
        /// Answers a one-day board holding this user with the game's max score; a user without
        /// a score is not on it (myrank null).
        /// </summary>
        public void getGameRank(Action<string> result)
        {
            int score = GMGSDK.callback == null ? 0 : GMGSDK.callback.GetMaxScore();
            var data = new Dictionary<string, object>
            {
                ["time"] = (int) (DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds,
                ["count"] = score > 0 ? 1 : 0,
                ["images"] = "",
                ["myrank"] = null,
                ["rank"] = new List<object>()
            };
            if (score > 0)
            {
                data["myrank"] = new Dictionary<string, object> { ["score"] = score, ["rank"] = 1 };
                ((List<object>) data["rank"]).Add(new Dictionary<string, object>
                    { ["uid"] = getUid(), ["nickname"] = nickName, ["score"] = score, ["rank"] = 1 });
            }
            result(LMiniJSON.Json.Serialize(new Dictionary<string, object> { ["status"] = 1, ["data"] = data }));
        }
    }
}

public interface SDKCallback
{
    int GetGameLevel(bool isMax);
    int GetMaxScore();
    string GetUserData();
    void JumpPage(string data);
    void OnGotServerData(string data, List<GRewardItem> items);
    void OnMailCountChanged(int count);
    void ShowTips(string tip);
    void UseUIMode(int modeId);
}

public class GRewardItem
{
}
