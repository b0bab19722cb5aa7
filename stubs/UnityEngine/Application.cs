// Stand-in for Unity's Application (UnityEngine): data folders, platform, OpenURL/Quit recorded in Host, level loading through Host.SceneBuilder.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string dataDir;
        static readonly Dictionary<string, int> levelIndex = new Dictionary<string, int>();

        static string DataDir
        {
            get
            {
                if (dataDir == null)
                {
                    var env = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                    dataDir = string.IsNullOrEmpty(env) ? Path.Combine(AppContext.BaseDirectory, "persistent") : env;
                    Directory.CreateDirectory(dataDir);
                }
                return dataDir;
            }
        }
        /// <summary>
        /// Persistent data, data and temporary cache paths all return one folder here, while Unity
        /// gives each its own location.
        /// </summary>
        public static string persistentDataPath { get { return DataDir; } }
        public static string dataPath { get { return DataDir; } }
        public static string temporaryCachePath { get { return DataDir; } }
        public static string streamingAssetsPath { get { return Path.Combine(DataDir, "StreamingAssets"); } }

        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }   // the MelveRo Android build (URLs name android/melvero_hi)
        /// <summary>
        /// These are fixed values, unlike Unity, which reports the running device. isMobilePlatform
        /// stays false although platform says Android, where Unity gives true.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static bool isMobilePlatform { get { return false; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;

        public static void OpenURL(string url) { Host.OpenedURLs.Add(url); }
        public static void Quit() { Host.QuitRequested = true; }

        public static string loadedLevelName { get; internal set; } = "";
        public static int loadedLevel { get; internal set; }
        public static bool isLoadingLevel { get { return Host.IsLoading; } }
        internal static int LevelIndex(string name)
        {
            if (!levelIndex.TryGetValue(name, out int i)) levelIndex[name] = i = levelIndex.Count;
            return i;
        }

        // loads happen at the end of the current frame, as in Unity
        public static void LoadLevel(string name) { Host.QueueLoad(name, false); }
        public static void LoadLevelAdditive(string name) { Host.QueueLoad(name, true); }
        public static AsyncOperation LoadLevelAsync(string name) { return Host.QueueLoad(name, false); }
        public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Host.QueueLoad(name, true); }
    }
}
