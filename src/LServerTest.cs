/*
 * Editor helper on its own GameObject that posts to the test server at LAldenia's testServerUrl,
 * running Joy_Editor.TestOnPC as a coroutine.
 */
using System;
using System.Collections.Generic;
using GARVEMEX_JOY;
using UnityEngine;

public class LServerTest : MonoBehaviour
{
    private static LServerTest instance;

    public static LServerTest Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("LServerTest").AddComponent<LServerTest>();
                DontDestroyOnLoad(instance.gameObject);
            }

            return instance;
        }
    }

    public void getFromServer_(string api, Dictionary<string, string> param, Action<string> callback)
    {
        StartCoroutine(new Joy_Editor().TestOnPC(LAldenia.Instance.testServerUrl + api, param, callback));
    }
}
