using GMGSDK;

namespace GARVEMEX_SERVERDATA
{
    public class ServerData_GP : IServerData
    {
        public bool GetBoolParam(string key, bool defaultVal)
        {
            return GMGSDK.GMGSDK.GetServerParamB(key, defaultVal);
        }

        public int GetIntParam(string key, int deaultVal)
        {
            return GMGSDK.GMGSDK.GetServerParamI(key, deaultVal);
        }

        public float GetFloatParam(string key, float deaultVal)
        {
            return GMGSDK.GMGSDK.GetServerParamF(key, deaultVal);
        }

        public string GetStringParam(string key, string defaultVal)
        {
            return GMGSDK.GMGSDK.GetServerParamS(key, defaultVal);
        }
    }
}
