/*
 * Forwards game log messages to Unity's console through Debug.Log.
 */
using UnityEngine;

/// <summary>
/// 日志
/// </summary>
public static class GameLog
{
    public static void Log_print(string msg)
    {
        Debug.Log(msg);
    }
}
