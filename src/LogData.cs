/*
 * Why a payment or a consumption happened; handed with payments and item use to the logs.
 */
public enum LPayReason
{
    Undefine = -1,
    购买物品 = 1
}

public class LogData
{
    /// <summary>
    /// LPayReason 的值, 1 表示购买
    /// </summary>
    public int type;
    public int forItemId;
    public int pageName;
    public int param;

    public static LogData Get(LPayReason reason, int forItemId, int pageName, int param)
    {
        LogData data = new LogData();
        data.type = (int) reason;
        data.forItemId = forItemId;
        data.pageName = pageName;
        data.param = param;
        return data;
    }

    public static bool IsNullOrEmpty(LogData data)
    {
        return data == null || data.type == (int) LPayReason.Undefine;
    }
}
