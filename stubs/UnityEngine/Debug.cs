// Plain stand-in of the Unity engine (see README): log lines on standard output, fed to the log callback.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static bool isDebugBuild
        {
            // True only when UNITY_DEBUG_BUILD is "1"; Unity reports whether this is a development
            // build.
            get { return Environment.GetEnvironmentVariable("UNITY_DEBUG_BUILD") == "1"; }
        }

        public static void Log(object message)
        {
            Write("log", message, LogType.Log);
        }

        public static void LogWarning(object message)
        {
            Write("warning", message, LogType.Warning);
        }

        public static void LogError(object message)
        {
            Write("error", message, LogType.Error);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("exception: " + exception);
            Application.logCallback?.Invoke(exception.Message, exception.StackTrace ?? string.Empty, LogType.Exception);
        }

        private static void Write(string kind, object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(kind + ": " + text);
            Application.logCallback?.Invoke(text, Environment.StackTrace, type);
        }
    }
}
