/*
 * Static logging and assertion helpers over Unity's Debug class. Calls to each method are removed
 * at compile time unless one of its conditional symbols is defined. DEBUG_LEVEL_ERROR keeps log,
 * warn and error. DEBUG_LEVEL_WARN keeps log and warn. DEBUG_LEVEL_LOG keeps only log, plus the
 * asserts, which UNITY_EDITOR also keeps.
 */
using System;
using System.Diagnostics;
using Object = UnityEngine.Object;
using UnityEngine;

public class D
{    
    [Conditional("DEBUG_LEVEL_LOG")]
    [Conditional("DEBUG_LEVEL_WARN")]
    [Conditional("DEBUG_LEVEL_ERROR")]    
    public static void log(object format, params object[] paramList)
    {
        // A string first argument is treated as a composite format filled from paramList, so a
        // placeholder index past the end of paramList throws FormatException. Any other object is
        // logged as is, and paramList is ignored.
        if (format is String)
        {
            UnityEngine.Debug.Log(string.Format(format as string, paramList));
        }
        else
        {
            UnityEngine.Debug.Log(format);
        }
    }

    [Conditional("DEBUG_LEVEL_WARN")]
    [Conditional("DEBUG_LEVEL_ERROR")]    
    public static void warn(object format, params object[] paramList)
    {
        if (format is String)
        {
            UnityEngine.Debug.LogWarning(string.Format(format as string, paramList));
        }
        else
        {
            UnityEngine.Debug.LogWarning(format);
        }
    }

    [Conditional("DEBUG_LEVEL_ERROR")]    
    public static void error(object format, params object[] paramList)
    {
        if (format is String)
        {
            UnityEngine.Debug.LogError(string.Format(format as string, paramList));
        }
        else
        {
            UnityEngine.Debug.LogError(format);
        }
    }

    [Conditional("UNITY_EDITOR")]    
    [Conditional("DEBUG_LEVEL_LOG")]
    public static void assert(bool condition)
    {
        // This form logs an empty message and pauses on failure, while the two-argument form below
        // never pauses.
        D.assert(condition, String.Empty, true);
    }
    
    [Conditional("UNITY_EDITOR")]    
    [Conditional("DEBUG_LEVEL_LOG")]
    public static void assert(bool condition, String assertString)
    {
        D.assert(condition, assertString, false);
    }

    [Conditional("UNITY_EDITOR")]
    [Conditional("DEBUG_LEVEL_LOG")]    
    public static void assert(bool condition, String assertString, bool pauseOnFail)
    {
        if (!condition)
        {
            UnityEngine.Debug.LogError("assert failed! " + assertString);
            if (pauseOnFail)
            {
                // Debug.Break pauses play mode in the editor so the failing state can be
                // inspected.
                UnityEngine.Debug.Break();
            }
        }
    }
}
