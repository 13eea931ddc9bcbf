/*
 * Tests the log sender held by LAldenia. In the editor each log call prints a JSON record with
 * set-prefixed fields. On a device each call prints as a typed SDK call instead. Nothing is sent
 * while the internet is unreachable. Output is captured from the console through Module.Output.
 * Tests that change reachability or print levels restore them in finally blocks, because later
 * tests depend on them.
 */
using UnityEngine;
using Xunit;

public class LogTests
{
    [Fact]
    public void EditorLogsPrintTheCollectedRecord()
    {
        var sender = Module.Start().mLogSender;
        var reason = LogData.Get(LPayReason.购买物品, 101, 2, 0);
        string output = Module.Output(() =>
        {
            sender.SendStartGameLog();
            sender.sendPlayLog(true, 1, 20f, 300f, 60, 5);
            sender.sendConsumeLog(10, Constants.COIN, reason);
            sender.sendPaymentLog(1, reason);
            sender.SendPageLog(true, "home", "shop", "m");
            sender.send307ConsumeLog(LPayReason.购买物品, 101, 5, 1, 5, 1, 2);
            sender.send307PlayLog(10, 1101, 1, 0, 5, "1;2", 3, 60);
            sender.send307ProductLog(1, "29;30", "npc", "bgm");
        });
        // Each field is checked as a substring, so other fields and their order in the record do
        // not matter.
        foreach (var field in new[]
                 {
                     "\"setDeathResult\":-100", "\"setDeathScore\":300", "\"setConsumeDiamondNum\":10",
                     "\"setChargeMoney\":2", "\"setPageTo\":\"shop\"", "\"setConsumeHeroId\":\"1_101\"",
                     "\"setDeathItems\":\"1;2\"", "\"setOutPutItems\":\"29;30\""
                 })
            Assert.Contains(field, output);
    }

    [Fact]
    public void NoLogWithoutInternetAndCoinUseLogsItselfWithoutAReason()
    {
        var sender = Module.Start().mLogSender;
        // Reachability is process-wide, so it is restored in finally. While it is unreachable no
        // sendLog appears, even for a coin use that has a reason.
        Application.internetReachability = NetworkReachability.NotReachable;
        string offline;
        try
        {
            offline = Module.Output(() =>
            {
                sender.SendStartGameLog();
                sender.sendPaymentLog(1, null);
                LItemManager.Instance.UseItem(Constants.COIN, 1, LogData.Get(LPayReason.购买物品, 101, 2, 0));
            });
        }
        finally
        {
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
        Assert.DoesNotContain("sendLog", offline);

        // A coin use with no reason prints the warning text and still logs, with -1_-1 where a
        // reason's ids would go.
        string online = Module.Output(() => LItemManager.Instance.UseItem(Constants.COIN, 1, null));
        Assert.Contains("金币/钻石的消耗需要附加物品消耗原因", online);
        Assert.Contains("\"setConsumeHeroId\":\"-1_-1\",\"setConsumeCardNum\":2", online);
    }

    [Fact]
    public void DeviceLogsHandTheTypedCallsToTheSdk()
    {
        var sender = Module.Start().mLogSender;
        string output;
        // The device run is disposed before the asserts, so later tests get the editor back ends
        // again while this output is already captured.
        using (Module.Device())
            output = Module.Output(() =>
            {
                sender.SendStartGameLog();
                sender.sendPlayLog(false, 1, 20f, 300f, 60, 5);
                sender.sendConsumeLog(3, Constants.DIAMOND, LogData.Get(LPayReason.购买物品, 101, 2, 0));
                sender.SendPageLog(false, "a", "b", "");
            });
        Assert.Contains("SendStartGameLog()", output);
        // The typed calls print their arguments as passed, with floats like 20f shown as 20. No
        // JSON sendLog line is printed on a device.
        Assert.Contains("SendGameOverLog(False, 1, 20, 300, 60, 5)", output);
        Assert.Contains("SendConsumeLog(True, 3, 1, 101, 2)", output);
        Assert.Contains("SendPageLog(False, a, b, )", output);
        Assert.DoesNotContain("sendLog", output);
    }

    [Fact]
    public void LogLevelsChooseWhatIsPrinted()
    {
        string output;
        // Print levels are flags. With Warining | Error set, debug lines are dropped. The finally
        // block restores all three so that later output keeps its debug lines.
        LLog.SetPrintLogTypes(PrintLogLevel.Warining | PrintLogLevel.Error);
        try
        {
            output = Module.Output(() =>
            {
                LLog.d("debug line");
                LLog.w("warning line");
                LLog.e("error line");
            });
        }
        finally
        {
            LLog.SetPrintLogTypes(PrintLogLevel.Debug | PrintLogLevel.Warining | PrintLogLevel.Error);
        }
        Assert.DoesNotContain("debug line", output);
        Assert.Contains("warning line", output);
        Assert.Contains("error line", output);
    }
}
