using System;
using System.Collections.Generic;
using System.Text;
using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.Utils;

namespace Assets.Scripts.Core.Load
{
    /// <summary>
    /// Resource updates: the local version list (cache, else package) and the download of every
    /// file whose entry differs in the resource server's list.
    /// </summary>
    public class UpdateManager : BaseManager
    {
        /// <summary>
        /// File name of the version list, in the package, the cache and on the resource server.
        /// </summary>
        public const string VERSION_FILE = "version.txt";

        public static UpdateManager Instance
        {
            get { return SingletonProvider<UpdateManager>.Instance; }
        }

        /// <summary>
        /// The local version list; null until LoadLocalInfo has run.
        /// </summary>
        public VersionInfo LocalInfo { get; private set; }

        /// <summary>
        /// Compares dotted versions part by part as numbers: -1 when a is older than b, 1 when
        /// newer, 0 when equal ("1.2" equals "1.2.0"; "1.10" is newer than "1.9").
        /// </summary>
        public static int CompareVersion(string a, string b)
        {
            string[] pa = (a ?? string.Empty).Split('.');
            string[] pb = (b ?? string.Empty).Split('.');
            int count = Math.Max(pa.Length, pb.Length);
            for (int i = 0; i < count; i++)
            {
                int va = 0;
                int vb = 0;
                if (i < pa.Length)
                {
                    int.TryParse(pa[i], out va);
                }
                if (i < pb.Length)
                {
                    int.TryParse(pb[i], out vb);
                }
                if (va != vb)
                {
                    return va < vb ? -1 : 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Reads the local version list (empty when there is none), then calls back.
        /// </summary>
        public void LoadLocalInfo(Action callBack)
        {
            ResourceManager.Instance.LoadRes(VERSION_FILE, FileType.res_text, (path, eventType, data) =>
            {
                if (eventType == LoaderEvent.Progress)
                {
                    return;
                }
                LocalInfo = VersionInfo.Parse(eventType == LoaderEvent.Complete ? data as string : null);
                if (callBack != null)
                {
                    callBack();
                }
            }, true, true);
        }

        /// <summary>
        /// Updates the resources from the resource server: fetches its version list, downloads
        /// into the cache each file that is new or changed, stores the list as the local one when all
        /// came, then calls back. A failed fetch is logged and the call back still comes.
        /// </summary>
        public void Start(Action callBack)
        {
            string listUrl = LoadConfig.RemoteUrl + "/" + VERSION_FILE;
            ResourceManager.Instance.LoadWebUrl(listUrl, FileType.res_text, (path, eventType, data) =>
            {
                if (eventType == LoaderEvent.Error)
                {
                    GameLogger.LogError("version list: " + data);
                    Finish(callBack);
                }
                else if (eventType == LoaderEvent.Complete)
                {
                    VersionInfo remote = VersionInfo.Parse(data as string);
                    LoadLocalInfo(() => Download(remote, callBack));
                }
            });
        }

        private void Download(VersionInfo remote, Action callBack)
        {
            List<ResInfo> changed = new List<ResInfo>();
            foreach (ResInfo res in remote.FileMd5Lists.Values)
            {
                ResInfo local;
                if (!LocalInfo.FileMd5Lists.TryGetValue(res.Name, out local) || local.Md5 != res.Md5)
                {
                    changed.Add(res);
                }
            }
            int left = changed.Count;
            int failed = 0;
            if (left == 0)
            {
                SaveList(remote, callBack);
                return;
            }
            foreach (ResInfo res in changed)
            {
                // Cached by its file name when it arrives (ResItem.SetResData).
                ResourceManager.Instance.LoadWebUrl(LoadConfig.RemoteUrl + "/" + res.Name, FileType.res_bytes, (path, eventType, data) =>
                {
                    if (eventType == LoaderEvent.Progress)
                    {
                        return;
                    }
                    if (eventType == LoaderEvent.Error)
                    {
                        GameLogger.LogError("update " + path + ": " + data);
                        failed++;
                    }
                    left--;
                    if (left > 0)
                    {
                        return;
                    }
                    // The new list is kept only when every file came, so a failed one is tried
                    // again next time.
                    if (failed == 0)
                    {
                        SaveList(remote, callBack);
                    }
                    else
                    {
                        Finish(callBack);
                    }
                }, true, true);
            }
        }

        private void SaveList(VersionInfo remote, Action callBack)
        {
            ResourceManager.Instance.SaveToCache(VERSION_FILE, Encoding.UTF8.GetBytes(remote.ToText()));
            LocalInfo = remote;
            Finish(callBack);
        }

        private void Finish(Action callBack)
        {
            if (callBack != null)
            {
                callBack();
            }
        }
    }
}
