/*
 * Static gate in front of Unity's Debug.Log, LogWarning and LogError, with one flag per level; all
 * levels start on until SetPrintLogTypes reads them from a PrintLogLevel bitmask.
 */
using UnityEngine;
using System;

public class LLog
{
    private static bool isShownDebug = true;
    private static bool isShownWarning = true;
    private static bool isShowError = true;

    public static void SetPrintLogTypes(PrintLogLevel type)
    {
        // A level stays enabled only if its bit is set in type, so Debug|Error silences warnings.
        isShownDebug = (type & PrintLogLevel.Debug) == PrintLogLevel.Debug;
        isShownWarning = (type & PrintLogLevel.Warining) == PrintLogLevel.Warining;
        isShowError = (type & PrintLogLevel.Error) == PrintLogLevel.Error;
    }

	public static void d (string message)
	{
	    if (isShownDebug) Debug.Log (message);
	}

	public static void e (string message)
	{
        if (isShowError) Debug.LogError (message);
	}

	public static void w (string message)
	{
        if (isShownWarning) Debug.LogWarning (message);
	}
	
	public static void e (Exception e)
	{
	    if (isShowError)
	    {
	        if (e != null) Debug.LogError (e.StackTrace);
	    }
	}
	
	public static void printTestLog(string message)
	{
	}
}
