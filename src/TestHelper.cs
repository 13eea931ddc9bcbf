/*
 * Editor helper that calls an api of the test server, index.php?m=<method>, with the platform as
 * plat and any extra parameters.
 */
using System;
using System.Collections.Generic;

public class TestHelper
{
    public static void invoke(string method, string param, Dictionary<string, string> extParam,
        Action<string> callback)
    {
        Dictionary<string, string> data = new Dictionary<string, string>();
        data["plat"] = param;
        if (extParam != null)
        {
            foreach (var kv in extParam)
            {
                data[kv.Key] = kv.Value;
            }
        }

        LServerTest.Instance.getFromServer_("index.php?m=" + method, data, callback);
    }
}
