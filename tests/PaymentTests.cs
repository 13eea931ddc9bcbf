/*
 * Tests LPayment in the editor and on a device. An editor purchase succeeds, raises OnPayEvent and
 * adds to today's total. A device purchase reports false and adds nothing. A large purchase asks
 * first on the console. Each test removes its handlers afterwards, because LPayment.Instance and
 * LJavaInterface.self are shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

public class PaymentTests
{
    [Fact]
    public void EditorPurchaseIsPaidCountedAndLogged()
    {
        Module.Start();
        var events = new List<Tuple<bool, int, float, LogData>>();
        Action<bool, int, float, LogData> handler = (result, chargeId, money, data) =>
            events.Add(Tuple.Create(result, chargeId, money, data));
        var reason = LogData.Get(LPayReason.购买物品, 101, 3, 0);
        // TodayPay is compared with its value before the purchase, since earlier tests may already
        // have paid. Charge 2 costs 6, the same value StartTests checks.
        float before = LPayment.Instance.TodayPay;
        LPayment.Instance.OnPayEvent += handler;
        string output = Module.Output(() => LPayment.Instance.Pay(2, reason));
        LPayment.Instance.OnPayEvent -= handler;
        Assert.Equal(Tuple.Create(true, 2, 6f, reason), Assert.Single(events));
        Assert.Equal(before + 6f, LPayment.Instance.TodayPay);
        Assert.Contains("\"setChargeId\":2,\"setChargeHeroId\":\"1_101\",\"setChargeMoney\":6", output);
    }

    [Fact]
    public void DevicePurchaseIsUnpaidAndChangesNothing()
    {
        Module.Start();
        bool? paid = null;
        Action<bool, int, float, LogData> handler = (result, chargeId, money, data) => paid = result;
        float before = LPayment.Instance.TodayPay;
        LPayment.Instance.OnPayEvent += handler;
        // Only Pay runs inside the device block. The handler sees false and TodayPay stays the
        // same.
        using (Module.Device())
            LPayment.Instance.Pay(1, null);
        LPayment.Instance.OnPayEvent -= handler;
        Assert.False(paid);
        Assert.Equal(before, LPayment.Instance.TodayPay);
    }

    [Fact]
    public void LargePurchaseAsksFirstAndTestSuccessPays()
    {
        Module.Start();
        var codes = new List<int>();
        OnPayHandleResult handler = (code, arg1, arg2) => codes.Add(code);
        LJavaInterface.self.OnPayResultHandle += handler;
        var input = Console.In;
        // The reader holds y and then n, so the third PayLarge call meets end of input. The
        // expected codes are 1, 4 and 4, then a final 1 from testSuccess.
        Console.SetIn(new StringReader("y\nn\n"));
        LPayment.Instance.PayLarge(3, "", null);
        LPayment.Instance.PayLarge(3, "", null);
        LPayment.Instance.PayLarge(3, "", null);
        Console.SetIn(input);
        LJavaInterface.self.testSuccess(3);
        LJavaInterface.self.OnPayResultHandle -= handler;
        Assert.Equal(new[] { 1, 4, 4, 1 }, codes);
    }
}
