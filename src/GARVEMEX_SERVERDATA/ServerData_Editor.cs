/*
 * Editor settings back end that reads server-driven values by key from
 * LBaseData.serverDynamicData. It falls back to the caller's default when a key is absent or its
 * text does not parse.
 */
using UnityEngine;

namespace GARVEMEX_SERVERDATA
{
    public class ServerData_Editor : IServerData
    {
        public bool GetBoolParam(string key, bool defaultVal)
        {
            var val = "";
            if (LBaseData.serverDynamicData.ContainsKey(key))
            {
                val = LBaseData.serverDynamicData[key];
            }

            var v = -1;
            // A missing key leaves val empty, which fails to parse. Any positive integer gives
            // true, zero or a negative gives false, and text such as true keeps the default.
            if (int.TryParse(val, out v))
            {
                defaultVal = (v > 0);
            }

            return defaultVal;
        }

        public int GetIntParam(string key, int defaultVal)
        {
            var val = "";
            if (LBaseData.serverDynamicData.ContainsKey(key))
            {
                val = LBaseData.serverDynamicData[key];
            }

            var v = -1;
            if (int.TryParse(val, out v))
            {
                defaultVal = v;
            }

            return defaultVal;
        }

        public float GetFloatParam(string key, float defaultVal)
        {
            var val = "";
            if (LBaseData.serverDynamicData.ContainsKey(key))
            {
                val = LBaseData.serverDynamicData[key];
            }

            float v = -1;
            if (float.TryParse(val, out v))
            {
                defaultVal = v;
            }

            return defaultVal;
        }

        public string GetStringParam(string key, string defaultVal)
        {
            // Unlike the numeric getters, the stored text is returned as is, even when it is
            // empty.
            var val = defaultVal;
            if (LBaseData.serverDynamicData.ContainsKey(key))
            {
                val = LBaseData.serverDynamicData[key];
            }

            return val;
        }
    }
}
