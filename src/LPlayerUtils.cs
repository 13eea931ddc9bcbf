/*
 * Values kept on the player's device, over PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// Each method hands its key and value unchanged to the PlayerPrefs call of the same value type.
/// </summary>
public class LPlayerUtils
{
    public static string GetString(string key, string defaultVal)
    {
        return PlayerPrefs.GetString(key, defaultVal);
    }

    public static int GetInt(string key, int defaultVal)
    {
        return PlayerPrefs.GetInt(key, defaultVal);
    }

    public static float GetFloat(string key, float defaultVal)
    {
        return PlayerPrefs.GetFloat(key, defaultVal);
    }

    public static void Save(string key, string val)
    {
        PlayerPrefs.SetString(key, val);
    }

    public static void Save(string key, int val)
    {
        PlayerPrefs.SetInt(key, val);
    }

    /// <summary>
    /// LPayment keeps its daily pay total through this overload and reads it back with GetFloat
    /// under the same key.
    /// </summary>
    public static void Save(string key, float val)
    {
        PlayerPrefs.SetFloat(key, val);
    }
}
