/*
 * Loads JSON configs shipped as text assets under Resources.
 */
using Newtonsoft.Json;
using UnityEngine;

public class LFileUtil
{
    /// <summary>
    /// Fills obj from the text asset name; obj stays as it was when there is no such asset.
    /// </summary>
    public static void loadConfig<T>(string name, ref T obj)
    {
        TextAsset asset = Resources.Load<TextAsset>(name);
        if (asset == null)
            return;
        obj = JsonConvert.DeserializeObject<T>(asset.text);
    }
}
