using System;
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.Utils;
using UnityEngine;

namespace Assets.Scripts.Core.Load
{
    /// <summary>
    /// Loads files by WWW, at most LoadConfig.MAX_WWW_COUNT at a time, from the download cache,
    /// the app's package, the game's resource server or any address, and hands each result to its
    /// callbacks (Progress, Error, Complete) on the main thread in Update.
    /// </summary>
    public class ResourceManager : BaseManager
    {
        private readonly List<ResItem> waiting = new List<ResItem>();
        private readonly List<Loader> loading = new List<Loader>();

        public static ResourceManager Instance
        {
            get { return SingletonProvider<ResourceManager>.Instance; }
        }

        /// <summary>
        /// Sets where files are looked for: the cache under the app's data folder and the app's
        /// package (StreamingAssets).
        /// </summary>
        public override void Init()
        {
            LoadConfig.CacheUrl = Path.Combine(Application.persistentDataPath, "cache");
            LoadConfig.InAppUrl = Application.streamingAssetsPath;
            if (LoadConfig.RemoteUrl == null)
            {
                LoadConfig.RemoteUrl = string.Empty;
            }
        }

        /// <summary>
        /// Loads a game file by its relative path: from the cache, else the package (always the
        /// package when isInApp), else the resource server (and caches it).
        /// </summary>
        public void LoadRes(string path, FileType fileType, Action<string, LoaderEvent, object> callBack, bool isParse = true, bool isInApp = false)
        {
            if (Join(path, callBack))
            {
                return;
            }
            ResItem item = ResItem.GetResItem(fileType, path, callBack, true, isInApp);
            item.IsParse = isParse;
            waiting.Add(item);
        }

        /// <summary>
        /// Loads a file from a full address; isCache keeps the result in the download cache (else
        /// the request carries a time stamp so no HTTP cache answers it).
        /// </summary>
        public void LoadWebUrl(string url, FileType fileType, Action<string, LoaderEvent, object> callBack, bool isCache = false, bool isParse = true)
        {
            if (Join(url, callBack))
            {
                return;
            }
            ResItem item = new ResItem(fileType, url, callBack, isCache);
            item.IsParse = isParse;
            item.LoadType = FileLoadType.res_inOtherServer;
            item.loadUrl = url;
            item.fullLoadUrl = isCache ? url : url + (url.Contains("?") ? "&" : "?") + "v=" + DateTime.Now.ToString("yyyyMMddHHmmss");
            waiting.Add(item);
        }

        /// <summary>
        /// Writes downloaded bytes into the cache under the file name.
        /// </summary>
        public void SaveToCache(string fileName, byte[] bytes)
        {
            try
            {
                Directory.CreateDirectory(LoadConfig.CacheUrl);
                File.WriteAllBytes(Path.Combine(LoadConfig.CacheUrl, fileName), bytes);
            }
            catch (Exception e)
            {
                GameLogger.LogError("cache " + fileName + ": " + e.Message);
            }
        }

        /// <summary>
        /// The bytes of a file in the package or the cache; null when it cannot be read.
        /// </summary>
        public byte[] LoadFromLocalOrCache(FileLoadType loadType, string fullPath)
        {
            string filePath = fullPath.StartsWith("file://", StringComparison.Ordinal) ? new Uri(fullPath).LocalPath : fullPath;
            if (!File.Exists(filePath))
            {
                GameLogger.LogWarning(loadType + " file missing: " + filePath);
                return null;
            }
            return File.ReadAllBytes(filePath);
        }

        /// <summary>
        /// Starts waiting loads while there is room and advances the running ones.
        /// </summary>
        public override void Update()
        {
            while (loading.Count < LoadConfig.MAX_WWW_COUNT && waiting.Count > 0)
            {
                Loader loader = new Loader(waiting[0]);
                waiting.RemoveAt(0);
                loading.Add(loader);
                loader.LoadStart();
            }
            Loader[] current = loading.ToArray();
            foreach (Loader loader in current)
            {
                LoaderState state;
                try
                {
                    state = loader.Loading();
                    if (state == LoaderState.Loaded)
                    {
                        ResItem item = loader.ResItem;
                        state = loader.Parse();
                        if (state != LoaderState.Finish)
                        {
                            // Loaded but nothing usable came (e.g. no asset bundle).
                            item.LoadErrorHandler("no data in " + item.fullLoadUrl);
                            state = LoaderState.Error;
                        }
                    }
                }
                catch (Exception e)
                {
                    GameLogger.LogError("load: " + e);
                    state = LoaderState.Error;
                }
                if (state == LoaderState.Finish || state == LoaderState.Error)
                {
                    loader.Clear();
                    loading.Remove(loader);
                }
            }
        }

        /// <summary>
        /// Drops every waiting and running load.
        /// </summary>
        public override void Destroy()
        {
            foreach (Loader loader in loading)
            {
                loader.Clear();
            }
            loading.Clear();
            foreach (ResItem item in waiting)
            {
                item.Clear();
            }
            waiting.Clear();
        }

        /// <summary>
        /// Adds the callback to a load of the same path already waiting or running.
        /// </summary>
        private bool Join(string path, Action<string, LoaderEvent, object> callBack)
        {
            foreach (ResItem item in waiting)
            {
                if (item.path == path)
                {
                    item.AddCallBack(callBack);
                    return true;
                }
            }
            foreach (Loader loader in loading)
            {
                if (loader.ResItem != null && loader.ResItem.path == path)
                {
                    loader.ResItem.AddCallBack(callBack);
                    return true;
                }
            }
            return false;
        }
    }
}
