/*
 * Receiver of one text from a native SDK, which calls onResult on this object by its name: the text
 * goes to the callback, then the object is destroyed.
 */
using System;
using UnityEngine;

public class GARVEMEX_StringCallback : MonoBehaviour
{
    public Action<string> callback;

    void onResult(string result)
    {
        if (callback != null)
        {
            callback(result);
        }

        Destroy(gameObject);
    }
}
