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

        public static bool isPlaying
        {
            get { return true; }
        }

        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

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

        /// <summary>Shipped raw files: "StreamingAssets" beside the resources folder.</summary>
        public static string streamingAssetsPath
        {
            get { return Path.Combine(Path.GetDirectoryName(Resources.RootPath.TrimEnd('/', '\\')), "StreamingAssets"); }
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
}
