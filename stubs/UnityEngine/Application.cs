// Part of the stand-in for the Unity engine: Application (platform, paths, OpenURL, Quit).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>The platform the program runs on.</summary>
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    /// <summary>What network the device can reach.</summary>
    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    /// <summary>
    /// The running program: it runs as the development machine's editor player (not a phone), keeps
    /// its files under the working folder, records opened addresses, and ends when Quit is called.
    /// </summary>
    public static class Application
    {
        private static readonly List<string> openedUrls = new List<string>();
        private static string persistentPath;

        /// <summary>The development machine (so the code takes its non-device paths).</summary>
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.WindowsEditor; }
        }

        public static bool isEditor
        {
            get { return true; }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static bool isMobilePlatform
        {
            get { return false; }
        }

        public static bool isFocused
        {
            get { return true; }
        }

        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static int targetFrameRate { get; set; } = -1;

        public static bool runInBackground { get; set; }

        public static string version { get; set; } = "1.0";

        public static string productName { get; set; } = "Game";

        public static string companyName { get; set; } = "Company";

        public static string identifier { get; set; } = "com.company.game";

        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        /// <summary>Saved files' folder: "PersistentData" under the working folder (tests may set another).</summary>
        public static string persistentDataPath
        {
            get
            {
                if (persistentPath == null)
                {
                    persistentPath = Path.Combine(Environment.CurrentDirectory, "PersistentData");
                }
                Directory.CreateDirectory(persistentPath);
                return persistentPath;
            }
            set
            {
                persistentPath = value;
                PlayerPrefs.ResetCache();
            }
        }

        public static string temporaryCachePath
        {
            get
            {
                string p = Path.Combine(persistentDataPath, "Cache");
                Directory.CreateDirectory(p);
                return p;
            }
        }

        /// <summary>The game's data folder: the folder of the running program.</summary>
        public static string dataPath
        {
            get { return AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar); }
        }

        /// <summary>Shipped raw files: "StreamingAssets" beside the resources folder.</summary>
        public static string streamingAssetsPath
        {
            get { return Path.Combine(Path.GetDirectoryName(Resources.RootPath.TrimEnd('/', '\\')) ?? dataPath, "StreamingAssets"); }
        }

        /// <summary>Every address OpenURL was asked to open, oldest first.</summary>
        public static List<string> LastOpenedUrls
        {
            get { return openedUrls; }
        }

        /// <summary>Set once Quit has been called.</summary>
        public static bool QuitRequested { get; private set; }

        /// <summary>Raised when Quit is called; the player program ends its run on it.</summary>
        public static event Action quitting;

        /// <summary>Raised for every log message (text, stack trace, kind).</summary>
        public static event LogCallback logMessageReceived;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>Opens an address: logged and recorded in LastOpenedUrls (no browser here).</summary>
        public static void OpenURL(string url)
        {
            lock (openedUrls)
            {
                openedUrls.Add(url);
            }
            Debug.Log("Application.OpenURL: " + url);
        }

        /// <summary>Ends the run: sets QuitRequested and raises quitting.</summary>
        public static void Quit()
        {
            if (QuitRequested)
            {
                return;
            }
            QuitRequested = true;
            Debug.Log("Application.Quit");
            Action handler = quitting;
            if (handler != null)
            {
                handler();
            }
        }

        public static void Quit(int exitCode)
        {
            Quit();
        }

        internal static void RaiseLog(string text, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler != null)
            {
                handler(text, stackTrace, type);
            }
        }

        internal static void ResetState()
        {
            QuitRequested = false;
            lock (openedUrls)
            {
                openedUrls.Clear();
            }
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }

    /// <summary>The device's language.</summary>
    public enum SystemLanguage
    {
        Afrikaans = 0,
        Arabic = 1,
        Chinese = 6,
        Dutch = 9,
        English = 10,
        French = 14,
        German = 15,
        Italian = 21,
        Japanese = 22,
        Korean = 23,
        Portuguese = 28,
        Russian = 30,
        Spanish = 34,
        Thai = 36,
        Turkish = 37,
        Vietnamese = 39,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        Unknown = 42
    }
}
