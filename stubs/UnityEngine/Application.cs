// Stand-in for UnityEngine.Application, RuntimePlatform and SystemLanguage (Unity engine): app state, data path, quit.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public enum SystemLanguage
    {
        Chinese,
        English,
        Japanese,
        Korean,
        Unknown
    }

    /// <summary>
    /// Application state. platform and systemLanguage can be set so tests can pick them; platform
    /// starts as $UNITY_PLATFORM (a RuntimePlatform name, e.g. IPhonePlayer), else LinuxPlayer.
    /// persistentDataPath is $UNITY_PERSISTENT_DATA, else the folder PersistentData in the working
    /// directory; it is created when asked for.
    /// </summary>
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        internal static LogCallback sLogCallback;

        public static int targetFrameRate { get; set; } = -1;
        public static RuntimePlatform platform { get; set; } = StartPlatform();
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        public static bool isPlaying
        {
            get { return true; }
        }

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>Replaces the log handler; null removes it.</summary>
        public static void RegisterLogCallback(LogCallback handler)
        {
            sLogCallback = handler;
        }

        /// <summary>Sends OnApplicationQuit, saves PlayerPrefs and sets EngineLoop.QuitRequested.</summary>
        public static void Quit()
        {
            EngineLoop.RequestQuit();
        }

        /// <summary>Loads the scene name (Resources/Scenes/name) at the end of this frame.</summary>
        public static void LoadLevel(string name)
        {
            EngineLoop.RequestLevel(name);
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }

        private static RuntimePlatform StartPlatform()
        {
            RuntimePlatform value;
            return Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out value) ? value : RuntimePlatform.LinuxPlayer;
        }

        internal static void ResetState()
        {
            sLogCallback = null;
            targetFrameRate = -1;
            platform = StartPlatform();
            systemLanguage = SystemLanguage.English;
        }
    }
}
