namespace GARVEMEX_SERVERDATA
{
    /// <summary>
    /// Server-driven settings by key, with the caller's default.
    /// </summary>
    public interface IServerData
    {
        bool GetBoolParam(string key, bool defaultVal);

        int GetIntParam(string key, int defaultVal);

        float GetFloatParam(string key, float defaultVal);

        string GetStringParam(string key, string defaultVal);
    }
}
