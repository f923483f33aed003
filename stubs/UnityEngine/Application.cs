// Stand-in of the Unity 4 engine (UnityEngine): Application, Screen, SystemInfo, Input, Debug, Physics, RenderSettings (settings come from the host or the environment).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class Application
    {
        static string m_persistentDataPath, m_dataPath, m_streamingAssetsPath;
        static NetworkReachability? m_reachability;
        internal static int loadedLevelValue = -1;

        // env UNITYBALL_PERSISTENT_DATA_PATH, else <temp>/UnityBall/persistent (created)
        public static string persistentDataPath
        {
            get
            {
                if (m_persistentDataPath == null)
                {
                    string p = Environment.GetEnvironmentVariable("UNITYBALL_PERSISTENT_DATA_PATH");
                    if (string.IsNullOrEmpty(p)) p = Path.Combine(Path.GetTempPath(), "UnityBall", "persistent");
                    Directory.CreateDirectory(p);
                    m_persistentDataPath = p;
                }
                return m_persistentDataPath;
            }
            // Unity's persistentDataPath has no setter. Here the host can set it, and setting null
            // makes the next read resolve it again from the environment.
            set { m_persistentDataPath = value; }
        }

        // env UNITYBALL_DATA_PATH, else the first src/Assets found walking up from the current directory, then from the program's folder
        public static string dataPath
        {
            get
            {
                if (m_dataPath == null)
                {
                    string p = Environment.GetEnvironmentVariable("UNITYBALL_DATA_PATH");
                    if (string.IsNullOrEmpty(p)) p = FindAssets(Directory.GetCurrentDirectory()) ?? FindAssets(AppContext.BaseDirectory);
                    m_dataPath = p ?? Path.Combine(Directory.GetCurrentDirectory(), "Assets");
                }
                return m_dataPath;
            }
            set { m_dataPath = value; }
        }

        static string FindAssets(string dir)
        {
            for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
            {
                string p = Path.Combine(d.FullName, "src", "Assets");
                if (Directory.Exists(p)) return p;
            }
            return null;
        }

        // default dataPath + "/StreamingAssets"
        public static string streamingAssetsPath
        {
            get { return m_streamingAssetsPath ?? dataPath + "/StreamingAssets"; }
            set { m_streamingAssetsPath = value; }
        }

        // env UNITYBALL_REACHABILITY (an enum name), else ReachableViaLocalAreaNetwork
        public static NetworkReachability internetReachability
        {
            get
            {
                if (m_reachability == null)
                {
                    NetworkReachability r;
                    string e = Environment.GetEnvironmentVariable("UNITYBALL_REACHABILITY");
                    m_reachability = !string.IsNullOrEmpty(e) && Enum.TryParse(e, out r) ? r : NetworkReachability.ReachableViaLocalAreaNetwork;
                }
                return m_reachability.Value;
            }
            set { m_reachability = value; }
        }

        public static bool runInBackground { get; set; }
        public static int loadedLevel { get { return loadedLevelValue; } }

        // the game is an Android build: its billing goes through the Android stand-in (Android.cs)
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        // destroys the scene's objects and calls PlayerLoop.LevelLoader (at the end of the frame when called inside one)
        public static void LoadLevel(int index) { PlayerLoop.LoadLevel(index); }

        /// <summary>
        /// Quit does nothing here, so the program keeps running, while a Unity player closes on
        /// Quit.
        /// </summary>
        public static void Quit() { }
    }

    public static class Screen
    {
        /// <summary>
        /// Width and height are fixed at 1280 by 720 whatever the window, while Unity reports the
        /// actual screen size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class SystemInfo
    {
        static string m_id;

        // env UNITYBALL_DEVICE_ID, else a stable text derived from the machine name
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (m_id == null)
                {
                    string e = Environment.GetEnvironmentVariable("UNITYBALL_DEVICE_ID");
                    m_id = !string.IsNullOrEmpty(e) ? e
                        : Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes("UnityBall:" + Environment.MachineName))).ToLowerInvariant();
                }
                return m_id;
            }
            // Unity's deviceUniqueIdentifier has no setter. Here setting null makes the next read
            // derive the value again.
            set { m_id = value; }
        }
    }

    // the host sets the input for the next frame; it is cleared after that frame
    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<string> buttons = new HashSet<string>();
        static Touch[] m_touches = new Touch[0];

        public static Vector3 mousePosition { get; set; }
        public static Touch[] touches { get { return m_touches; } set { m_touches = value ?? new Touch[0]; } }
        public static int touchCount { get { return m_touches.Length; } }
        public static bool multiTouchEnabled { get; set; }

        public static void SetKeyDown(KeyCode key) { keys.Add(key); }
        public static void SetButtonDown(string buttonName) { buttons.Add(buttonName); }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static bool GetButtonDown(string buttonName) { return buttons.Contains(buttonName); }

        public static void ResetInputAxes() { keys.Clear(); buttons.Clear(); }

        internal static void Clear()
        {
            keys.Clear();
            buttons.Clear();
            m_touches = new Touch[0];
            mousePosition = Vector3.zero;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }
}
