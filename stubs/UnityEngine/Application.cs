// Plain stand-in of the Unity engine (see README): scene loading, quit and links, through the Player.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        internal static LogCallback logCallback;
        internal static bool quitCancelled;

        public static string dataPath
        {
            get
            {
                string path = Path.Combine(AppContext.BaseDirectory, "Data");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        // The folder the game keeps its own files in: the PlayerPrefs file's folder (the setting UNITY_PREFS_DIR).
        public static string persistentDataPath
        {
            get { return Path.GetDirectoryName(PlayerPrefs.FilePath); }
        }

        public static string loadedLevelName
        {
            get { return Engine.sceneName; }
        }

        public static void LoadLevel(string name)
        {
            Engine.RequestLoad(name);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            return Engine.RequestLoad(name);
        }

        public static void Quit()
        {
            Engine.RequestQuit();
        }

        public static void CancelQuit()
        {
            quitCancelled = true;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open-url: " + url);
        }

        public static void RegisterLogCallback(LogCallback handler)
        {
            logCallback = handler;
        }
    }
}
