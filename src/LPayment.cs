/*
 * Starts purchases on the pay back end that GARVEMEXControl chose, and turns the result codes that
 * LJavaInterface receives into OnPayEvent for the kept charge and log data. Code 1 is paid; the
 * money paid today is kept with its day, as LRank keeps its daily record.
 */
using System;
using GARVEMEX;

public delegate void OnPayHandleResult(int resultCode, int arg1, int arg2);

public class LPayment
{
    private static LPayment instance = null;

    public static LPayment Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LPayment();
            }

            return instance;
        }
    }

    /// <summary>
    /// result, chargeId, money, data
    /// </summary>
    public event Action<bool, int, float, LogData> OnPayEvent;

    public LogData mCurLogData;
    private int mCurChargeId = -1;

    public float TodayPay
    {
        get
        {
            if (LPlayerUtils.GetString("todayPayDay", "") != DateTime.Now.ToString("yyyyMMdd"))
                return 0f;
            return LPlayerUtils.GetFloat("todayPay", 0f);
        }
        private set
        {
            LPlayerUtils.Save("todayPayDay", DateTime.Now.ToString("yyyyMMdd"));
            LPlayerUtils.Save("todayPay", value);
        }
    }

    public void Pay(int chargeId, LogData data)
    {
        mCurChargeId = chargeId;
        mCurLogData = data;
        GARVEMEXControl.getPay().startPayment(chargeId);
    }

    public void PayLarge(int chargeId, string channel, LogData data)
    {
        if (!GARVEMEXControl.getPay().HasLargeCharge())
            return;
        mCurChargeId = chargeId;
        mCurLogData = data;
        GARVEMEXControl.getPay().StartLargePayment(chargeId, channel);
    }

    internal void OnPayResult(int resultCode, int arg1, int arg2)
    {
        bool result = resultCode == 1;
        LChargeItem charge = LPaymentConfigManager.GetCharge(mCurChargeId);
        float money = charge == null ? 0f : charge.money;
        if (result)
        {
            TodayPay += money;
        }

        if (OnPayEvent != null)
        {
            OnPayEvent(result, mCurChargeId, money, mCurLogData);
        }
    }
}
