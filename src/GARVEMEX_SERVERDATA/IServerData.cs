namespace GARVEMEX_SERVERDATA
{
    /// <summary>
    /// Server-driven settings by key, with the caller's default.
    /// </summary>
    public interface IServerData
    {
        bool GetBoolParam(string key, bool defaultVal);

        int GetIntParam(string key, int deaultVal);

        float GetFloatParam(string key, float deaultVal);

        string GetStringParam(string key, string defaultVal);
    }
}
