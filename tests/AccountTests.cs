/*
 * Tests the account side of the Joy back end and of SDKAccount: logins in the editor and in a
 * device run, parsing account JSON, nickname updates, queries answered from the scene, and channel
 * checks. Most tests first call Module.Start, or Module.Device, which also starts the module, so
 * the shared LAldenia supplies the uid, nickname, channel and test server url. Device runs sit in
 * using blocks so the back ends are chosen again when each block ends.
 */
using GARVEMEX;
using UnityEngine;
using Xunit;

public class AccountTests
{
    [Fact]
    public void LoginAnswersTheAccountWithTheUserTypeOfTheLogType()
    {
        Module.Start();
        SDKAccount guest = null, account = null;
        // Log type 3 answers with the scene's UID and NickName and userType 1, while log type 1
        // answers with userType 2. Both callbacks must run before doInit returns, because the
        // asserts read their results straight after.
        GARVEMEXControl.getJoy().doInit(3, a => guest = a);
        GARVEMEXControl.getJoy().doInit(1, a => account = a);
        Assert.Equal("u1", guest.uid);
        Assert.Equal("nick", guest.nickname);
        Assert.Equal(1, guest.userType);
        Assert.Equal(2, account.userType);
        // In a device run the uid is SystemInfo.deviceUniqueIdentifier rather than the scene's
        // UID.
        using (Module.Device())
            GARVEMEXControl.getJoy().doInit(1, a => account = a);
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, account.uid);
    }

    [Fact]
    public void AccountTextIsParsed()
    {
        // Empty text gives null. Keys missing from the JSON take defaults, as the {} case below
        // shows: userType -2 and isUIDChanged false.
        Assert.Null(SDKAccount.Parse(""));
        var account = SDKAccount.Parse(
            "{\"uid\":\"9\",\"nickname\":\"n\",\"archive\":{\"a\":1},\"userType\":3,\"is_black\":1,\"changed\":1}");
        Assert.Equal("9", account.uid);
        Assert.Equal("n", account.nickname);
        // The archive object is kept as its JSON text, not split into fields, and changed = 1
        // reads as isUIDChanged true.
        Assert.Equal("{\"a\":1}", account.archiveJson);
        Assert.Equal(3, account.userType);
        Assert.Equal(1, account.isBlack);
        Assert.True(account.isUIDChanged);
        var empty = SDKAccount.Parse("{}");
        Assert.Equal(-2, empty.userType);
        Assert.False(empty.isUIDChanged);
    }

    [Fact]
    public void NicknameUpdateGoesToTheTestServerInTheEditorAndTheSdkOnADevice()
    {
        Module.Start();
        string answer = null;
        // In the editor the answer holds the request's api path and the nickname, non-ASCII text
        // included.
        GARVEMEXControl.getJoy().UpdateNickName("小熊", "123", result => answer = result);
        Assert.Contains("\"api\":\"/bear/user/updateUser\"", answer);
        Assert.Contains("\"nickname\":\"小熊\"", answer);
        using (Module.Device())
        {
            // On a device the callback gets the nickname itself, and GetNickName returns it
            // afterwards.
            GARVEMEXControl.getJoy().UpdateNickName("Bear", "", result => answer = result);
            Assert.Equal("Bear", answer);
            Assert.Equal("Bear", GARVEMEXControl.getJoy().GetNickName());
        }
    }

    [Fact]
    public void AccountQueriesAnswerFromTheSceneInTheEditor()
    {
        var aldenia = Module.Start();
        var joy = GARVEMEXControl.getJoy();
        var pay = GARVEMEXControl.getPay();
        string cdKey = null;
        // The channel and uid come from Module.Start. The other answers are fixed editor values.
        joy.GetCDKeyData("key", result => cdKey = result);
        Assert.Equal("", cdKey);
        Assert.Equal("0000000", joy.getChannelID());
        Assert.Equal("pc_uid", joy.getUID());
        Assert.Equal("PC_" + SystemInfo.deviceName, joy.GetNickName());
        Assert.Equal("device_pc", joy.getDeviceId());
        Assert.Equal(1, aldenia.GetNeverReadMailNum());
        Assert.Equal("about-pc", pay.GetAbout());
        Assert.Equal("help-pc", pay.GetHelp());
        // Output captures console text, so these calls are checked by what they print. An empty
        // url makes OpenWebPage build a page address from the appid, a uid and the channel.
        string output = Module.Output(() =>
        {
            joy.OpenWebPage("", "", "");
            joy.ShowMailDialog("");
            pay.exitGame();
        });
        Assert.Contains("index.php?m=Top&appid=100001&uid=100000001&channel_id=0000000", output);
        Assert.Contains("显示邮箱", output);
        Assert.Contains("Application.Quit", output);
    }

    [Fact]
    public void DeviceQueriesGoToTheSdkAndTheDefaults()
    {
        // Device calls Start itself, so this test also works when it runs alone.
        using (Module.Device())
        {
            var joy = GARVEMEXControl.getJoy();
            Assert.Equal(SystemInfo.deviceUniqueIdentifier, joy.getDeviceId());
            Assert.Equal(SystemInfo.deviceUniqueIdentifier, joy.getUID());
            string output = Module.Output(() =>
            {
                // On a device each call prints the SDK call it makes. GetCDKeyData prints
                // getCDKey(key) even with a null callback.
                joy.OpenWebPage("http://page", "", "");
                joy.GetCDKeyData("key", null);
                GARVEMEXControl.getPay().exitGame();
                GARVEMEXControl.getPay().StartMoreGame();
            });
            Assert.Contains("OpenURL: http://page", output);
            Assert.Contains("getCDKey(key)", output);
            Assert.Contains("ExitGame()", output);
            Assert.Contains("startMoreGame()", output);
        }
    }

    [Fact]
    public void ChannelChecksReadTheSceneChannel()
    {
        var aldenia = Module.Start();
        // The channel is changed on the shared scene object, so the finally block puts back the
        // value Module.Start set, which other tests expect.
        try
        {
            aldenia.chanelId = "0000843";
            // The flags follow each change of chanelId without a restart. One channel can set more
            // than one flag, as IsCT and IsOperators do.
            Assert.True(LChannelID.IsQihoo);
            Assert.False(LChannelID.IsBaidu);
            aldenia.chanelId = "0002160";
            Assert.True(LChannelID.IsCT);
            Assert.True(LChannelID.IsOperators);
            Assert.False(LChannelID.IsOppo);
        }
        finally
        {
            aldenia.chanelId = "0000000";
        }
    }
}
