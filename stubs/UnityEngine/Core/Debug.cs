// Stand-in for the Unity engine (not a rebuild): Debug logging to the console (drawing is a no-op).
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static partial class Debug
    {
        /// <summary>
        /// Always false here, where Unity gives true in the editor and in development builds.
        /// </summary>
        public static bool isDebugBuild => false;
        public static void Log(object message) => Write(LogType.Log, message);
        /// <summary>
        /// The context is ignored, where Unity uses it to highlight the object.
        /// </summary>
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message);
        public static void LogException(Exception exception) => Write(LogType.Exception, exception);
        public static void LogException(Exception exception, Object context) => Write(LogType.Exception, exception);
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }

        static void Write(LogType type, object message)
        {
            var e = message as Exception;
            string text = e != null ? e.GetType().Name + ": " + e.Message : message == null ? "Null" : message.ToString();
            if (type == LogType.Log) Console.Out.WriteLine(text);
            else Console.Error.WriteLine(type + ": " + (e != null ? e.ToString() : text));
            string trace = e?.StackTrace ?? "";
            Application.Report(text, trace, type);
        }
    }
}
