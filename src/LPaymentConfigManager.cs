/*
 * Charge points, read from the charges config on first use.
 */
using System.Collections.Generic;

public class LChargeItem
{
    public int chargeId;
    public float money;
}

public class LPaymentConfigManager
{
    private static List<LChargeItem> charges;

    /// <summary>
    /// The charge point, or null when the config has none with this id.
    /// </summary>
    public static LChargeItem GetCharge(int chargeId)
    {
        if (charges == null)
        {
            charges = new List<LChargeItem>();
            LFileUtil.loadConfig<List<LChargeItem>>("charges", ref charges);
        }
        return charges.Find(charge => charge.chargeId == chargeId);
    }
}
