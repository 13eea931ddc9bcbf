/*
 * Static game settings plus typed readers for server-driven values.
 */
using System.Collections.Generic;
using GARVEMEX;
using GARVEMEX_JOY;

public class LBaseData
{
    public static bool isNeedCurrencyConfirm = false;
    public static int appId = -1;
    public static LGameChannel gameChannel = LGameChannel.默认;
    public static bool isOpenChannelIcon = false;
    public static string serverControlData = "";

    /// <summary>
    /// Each reader forwards to whichever settings back end GARVEMEXControl chose, so in the editor the
    /// value comes from serverDynamicData, with the caller's default as fallback.
    /// </summary>
    public static bool GetServerParamB(string key, bool defaultVal)
    {
        return GARVEMEXControl.getServerData().GetBoolParam(key, defaultVal);
    }

    public static int GetServerParamI(string key, int defaultVal)
    {
        return GARVEMEXControl.getServerData().GetIntParam(key, defaultVal);
    }

    public static float GetServerParamF(string key, float defaultVal)
    {
        return GARVEMEXControl.getServerData().GetFloatParam(key, defaultVal);
    }

    public static string GetServerParamS(string key, string defaultVal)
    {
        return GARVEMEXControl.getServerData().GetStringParam(key, defaultVal);
    }

    /// <summary>
    /// Text values keyed by setting name; the editor back end reads this dictionary directly.
    /// </summary>
    internal static Dictionary<string, string> serverDynamicData = new Dictionary<string, string>();
}
