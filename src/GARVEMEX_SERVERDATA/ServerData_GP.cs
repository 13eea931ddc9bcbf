/*
 * Reads typed server-side parameters by key, each method delegating to the SDK getter for its type
 * and passing the caller's default straight through. Nothing is cached or converted here; every
 * call goes to the SDK.
 */
using GMGSDK;

namespace GARVEMEX_SERVERDATA
{
    public class ServerData_GP : IServerData
    {
        public bool GetBoolParam(string key, bool defaultVal)
        {
            return GMGSDK.GMGSDK.GetServerParamB(key, defaultVal);
        }

        public int GetIntParam(string key, int defaultVal)
        {
            return GMGSDK.GMGSDK.GetServerParamI(key, defaultVal);
        }

        public float GetFloatParam(string key, float defaultVal)
        {
            return GMGSDK.GMGSDK.GetServerParamF(key, defaultVal);
        }

        public string GetStringParam(string key, string defaultVal)
        {
            return GMGSDK.GMGSDK.GetServerParamS(key, defaultVal);
        }
    }
}
