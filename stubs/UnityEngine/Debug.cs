// Stand-in for UnityEngine.Debug and LogType (Unity engine): logging to stdout and to the registered log callback.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    /// <summary>
    /// Writes each message to standard output (warnings and errors with a prefix) and passes it to
    /// the callback set by Application.RegisterLogCallback.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Write(message, LogType.Log);
        }

        public static void LogWarning(object message)
        {
            Write(message, LogType.Warning);
        }

        public static void LogError(object message)
        {
            Write(message, LogType.Error);
        }

        public static void LogException(Exception exception)
        {
            Emit(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
        }

        private static void Write(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Application.LogCallback callback = Application.sLogCallback;
            Emit(text, callback == null ? "" : new System.Diagnostics.StackTrace(2, false).ToString(), type);
        }

        private static void Emit(string text, string stackTrace, LogType type)
        {
            // Every message goes to standard output here, unlike Unity, which writes it to the
            // Editor console and the player log file.
            switch (type)
            {
                case LogType.Warning:
                    Console.WriteLine("Warning: " + text);
                    break;
                case LogType.Error:
                    Console.WriteLine("Error: " + text);
                    break;
                case LogType.Exception:
                    Console.WriteLine("Exception: " + text + Environment.NewLine + stackTrace);
                    break;
                default:
                    Console.WriteLine(text);
                    break;
            }
            Application.LogCallback callback = Application.sLogCallback;
            if (callback != null)
                callback(text, stackTrace, type);
        }
    }
}
