using System;
using UnityEngine;

namespace IM.Zego.AVRoom.Utils
{
    /// <summary>
    /// Tagged logging into Unity's log.
    /// </summary>
    public static class LogUtil
    {
        public static void logInfo(string tag, string message)
        {
            Debug.Log(tag + " " + message);
        }

        public static void logWarning(string tag, string message)
        {
            Debug.LogWarning(tag + " " + message);
        }

        public static void logError(string tag, string message)
        {
            Debug.LogError(tag + " " + message);
        }

        /// <summary>
        /// Logs the tagged message line first, then the exception itself, so the stack trace also
        /// reaches the console.
        /// </summary>
        public static void logException(string tag, Exception ex)
        {
            Debug.LogError(tag + " " + ex.Message);
            Debug.LogException(ex);
        }
    }
}
