/*
 * Creates a new GameObject carrying a GARVEMEX_StringCallback bound to callback and returns the
 * object's name, built from tag and the current tick count. A null callback creates nothing and
 * returns "".
 */
using System;
using UnityEngine;
/// <summary>
/// implements internal helper
/// </summary>
internal class InternalHelper
{
    internal static String createCallback(String tag, Action<String> callback)
    {
        if (null == callback)
            return "";
        var name = System.DateTime.Now.Ticks + "";
        var go = new GameObject(tag + "_Result_Callback_" + name);
        GARVEMEX_StringCallback sc = go.AddComponent<GARVEMEX_StringCallback>();
        sc.callback = callback;

        return sc.name;
    }
}
