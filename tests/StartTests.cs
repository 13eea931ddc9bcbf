/*
 * Tests start-up and the back-end choice in GARVEMEXControl. It checks which Pay, Joy, Log and
 * ServerData classes are picked in the editor and on a device, how server settings are read with
 * defaults, what Module.Start loads, and the package list. It also checks the SDK callback into
 * the game and the native callback receiver. The first test shows that a back end chosen in a run
 * is kept even when appId changes later in that run.
 */
using System;
using System.Collections.Generic;
using GARVEMEX;
using GARVEMEX_JOY;
using GARVEMEX_LOG;
using GARVEMEX_PAY;
using GARVEMEX_SERVERDATA;
using LMiniJSON;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void BackEndsFollowTheRunAndTheFirstChoiceIsKept()
    {
        Module.Start();
        Assert.IsType<PAY_Editor>(GARVEMEXControl.getPay());
        Assert.IsType<Joy_Editor>(GARVEMEXControl.getJoy());
        Assert.IsType<Log_Editor>(GARVEMEXControl.getLog());
        Assert.IsType<ServerData_Editor>(GARVEMEXControl.getServerData());
        // appId 100100 picks PAY_GP, Joy_CN and Log_CN. ServerData is first asked for after appId
        // goes back to 100001 and gets ServerData_GP. Joy stays Joy_CN because it was already
        // chosen.
        using (Module.Device(100100))
        {
            Assert.IsType<PAY_GP>(GARVEMEXControl.getPay());
            Assert.IsType<Joy_CN>(GARVEMEXControl.getJoy());
            Assert.IsType<Log_CN>(GARVEMEXControl.getLog());
            LBaseData.appId = 100001;
            Assert.IsType<ServerData_GP>(GARVEMEXControl.getServerData());
            Assert.IsType<Joy_CN>(GARVEMEXControl.getJoy());
        }
    }

    [Fact]
    public void ServerSettingsComeFromServerDataInTheEditorAndFromTheSdkOnADevice()
    {
        Module.Start();
        // serverDynamicData is written directly, and in the editor the getters read it. "2" counts
        // as true, and an empty string comes back as is rather than as the default.
        LBaseData.serverDynamicData["on"] = "2";
        LBaseData.serverDynamicData["count"] = "7";
        LBaseData.serverDynamicData["rate"] = "1.5";
        LBaseData.serverDynamicData["text"] = "";
        Assert.True(LBaseData.GetServerParamB("on", false));
        Assert.Equal(7, LBaseData.GetServerParamI("count", 0));
        Assert.Equal(1.5f, LBaseData.GetServerParamF("rate", 0f));
        Assert.Equal("", LBaseData.GetServerParamS("text", "default"));
        using (Module.Device())
            Assert.Equal(3, LBaseData.GetServerParamI("count", 3));
    }

    [Fact]
    public void ServerSettingKeepsTheDefaultWhenAbsentOrUnparsable()
    {
        Module.Start();
        // The bool getter takes "true" as true and "0" as false. The int getter falls back to 4
        // because "true" does not parse. Absent keys give their defaults.
        LBaseData.serverDynamicData["word"] = "true";
        LBaseData.serverDynamicData["zero"] = "0";
        Assert.True(LBaseData.GetServerParamB("word", true));
        Assert.False(LBaseData.GetServerParamB("zero", true));
        Assert.Equal(4, LBaseData.GetServerParamI("word", 4));
        Assert.Equal(2f, LBaseData.GetServerParamF("absent", 2f));
        Assert.Equal("d", LBaseData.GetServerParamS("absent", "d"));
    }

    [Fact]
    public void StartLoadsTheConfigsReadsTheDayAndAsksForThePackageList()
    {
        var aldenia = Module.Start();
        // Start has loaded the item and charge configs: the coin's name, charge 2 at 6, and null
        // for an unknown charge id. The day is stored in yyyyMMdd form, and the log sender, the
        // java interface and the package list are all set.
        Assert.Equal("金币", LItemManager.Instance.GetItem(Constants.COIN).name);
        Assert.Equal(6f, LPaymentConfigManager.GetCharge(2).money);
        Assert.Null(LPaymentConfigManager.GetCharge(99));
        Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), LPlayerUtils.GetString("highestScoreDay", ""));
        Assert.NotNull(aldenia.mLogSender);
        Assert.NotNull(LJavaInterface.self);
        Assert.False(string.IsNullOrEmpty(aldenia.packageListData));
    }

    [Fact]
    public void PackageListComesFromTheTestServerInTheEditorAndTheSdkOnADevice()
    {
        var aldenia = Module.Start();
        // In the editor the package list is the answer from the test server, carrying the api
        // path, the plat and the scene's app_id.
        GARVEMEXControl.getJoy().getPackageListData(aldenia.onGotPackageListData);
        var answer = (Dictionary<string, object>) Json.Deserialize(aldenia.packageListData);
        var fields = (Dictionary<string, object>) answer["params"];
        Assert.Equal("/bear/index.php?m=getPacksList", answer["api"]);
        Assert.Equal("Android", fields["plat"]);
        Assert.Equal("100001", fields["app_id"]);
        using (Module.Device())
        {
            // On a device doInitJoy sets the package list to the SDK's answer, an empty JSON
            // array.
            GARVEMEXControl.getJoy().doInitJoy();
            Assert.Equal("[]", aldenia.packageListData);
        }
    }

    /// <summary>
    /// Gives fixed answers and records the tip, so the test can see that each callback reaches
    /// mInf.
    /// </summary>
    class Game : IGameInterface
    {
        internal string tip;
        public string getPackageData() { return "save"; }
        public int GetGameLevel(bool isMax) { return isMax ? 7 : 3; }
        public void ShowAlertTip(string tip) { this.tip = tip; }
    }

    [Fact]
    public void SdkCallbacksReachTheGameAndGiveRewardsAsItems()
    {
        var aldenia = Module.Start();
        var callback = new GMGSDKCallbackImpl();
        // With no mInf set, the callbacks still return: ShowTips does not throw, the level is 0
        // and the user data is empty.
        aldenia.mInf = null;
        callback.ShowTips("before");
        Assert.Equal(0, callback.GetGameLevel(true));
        Assert.Equal("", callback.GetUserData());

        var game = new Game();
        aldenia.mInf = game;
        try
        {
            callback.ShowTips("hi");
            Assert.Equal("hi", game.tip);
            Assert.Equal(7, callback.GetGameLevel(true));
            Assert.Equal("save", callback.GetUserData());
            Assert.Equal(LRank.highestScore, callback.GetMaxScore());
            int coins = LItemManager.Instance.GetItem(Constants.COIN).Count;
            int diamonds = LItemManager.Instance.GetItem(Constants.DIAMOND).Count;
            // After the server data text and a mail count change, coins rise by 5 and diamonds by
            // 1. This matches the leading id and count of the 2_5 and 1_1_0 entries, with the coin
            // as id 2, as in ItemTests' events.
            callback.OnGotServerData("2_5,1_1_0,", null);
            callback.OnMailCountChanged(1);
            Assert.Equal(coins + 5, LItemManager.Instance.GetItem(Constants.COIN).Count);
            Assert.Equal(diamonds + 1, LItemManager.Instance.GetItem(Constants.DIAMOND).Count);
        }
        finally
        {
            // mInf is cleared again so that later tests see the game interface unset.
            aldenia.mInf = null;
        }
    }

    [Fact]
    public void NativeCallbackReceiverPassesOneTextByItsName()
    {
        string got = null;
        // createCallback returns the name of a GameObject that passes the onResult text to the
        // callback and is gone afterwards. With a null callback it returns an empty string.
        string name = InternalHelper.createCallback("pay", result => got = result);
        GameObject.Find(name).SendMessage("onResult", "done");
        Assert.Equal("done", got);
        Assert.Null(GameObject.Find(name));
        Assert.Equal("", InternalHelper.createCallback("pay", null));
    }
}
