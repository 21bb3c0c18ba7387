// Stand-in for Unity's Debug (UnityEngine): writes each message to the console and raises Application's log events.
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public class Debug
    {
        [ThreadStatic] static bool inHandler;

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
        /// <summary>
        /// The context argument is ignored here and in the LogErrorFormat overload that takes one,
        /// while Unity uses it to link the message to that object in the Editor console.
        /// </summary>
        public static void LogWarningFormat(Object context, string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
        public static void LogErrorFormat(Object context, string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
        public static void LogException(Exception exception) { LogException(exception, null); }

        public static void LogException(Exception exception, Object context)
        {
            Emit(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
        }

        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message); }

        static void Write(LogType type, object message)
        {
            string stack = type == LogType.Log ? "" : new StackTrace(2, true).ToString();
            Emit(type, message == null ? "Null" : message.ToString(), stack);
        }

        static void Emit(LogType type, string text, string stackTrace)
        {
            if (type == LogType.Log) Console.WriteLine(text);
            else Console.WriteLine("[" + type + "] " + text + (type == LogType.Exception ? "\n" + stackTrace : ""));
            if (inHandler) return;
            inHandler = true;
            try { Application.RaiseLog(text, stackTrace, type); }
            finally { inHandler = false; }
        }
    }
}
