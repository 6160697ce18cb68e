// Part of the stand-in for the Unity engine: WWW (file:// and loopback http:// fetches) and AssetBundle.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Fetches a URL on a background task: file:// reads the file, http(s):// to a loopback host
    /// (localhost, 127.x, ::1) makes a real request (POST when data is given). Other hosts are not
    /// reached from here: they answer an error. A coroutine can yield it until isDone.
    /// </summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };

        private volatile bool done;
        private byte[] data = new byte[0];
        private string fetchError;
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        private Texture2D tex;
        private AssetBundle bundle;

        public WWW(string url) : this(url, null, null)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            Task.Run(() => Fetch(url, postData, headers));
        }

        /// <summary>Same as new WWW(url): there is no bundle cache here.</summary>
        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            return new WWW(url);
        }

        public string url { get; private set; }

        public bool isDone
        {
            get { return done; }
        }

        public override bool keepWaiting
        {
            get { return !done; }
        }

        public float progress
        {
            get { return done ? 1f : 0f; }
        }

        /// <summary>Null on success, else what went wrong (e.g. "404 Not Found").</summary>
        public string error
        {
            get { return done ? fetchError : null; }
        }

        public byte[] bytes
        {
            get { return done ? data : new byte[0]; }
        }

        public string text
        {
            get
            {
                if (!done)
                {
                    return string.Empty;
                }
                int start = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, start, data.Length - start);
            }
        }

        /// <summary>A blank texture of the fetched image's size.</summary>
        public Texture2D texture
        {
            get
            {
                if (tex == null)
                {
                    tex = new Texture2D(2, 2);
                    if (done)
                    {
                        tex.LoadImage(data);
                    }
                }
                return tex;
            }
        }

        /// <summary>The fetched package: it answers from the resources folder (see AssetBundle).</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (!done || fetchError != null)
                {
                    return null;
                }
                if (bundle == null)
                {
                    bundle = new AssetBundle();
                    bundle.name = Path.GetFileName(url);
                }
                return bundle;
            }
        }

        public void Dispose()
        {
        }

        private void Fetch(string address, byte[] postData, Dictionary<string, string> requestHeaders)
        {
            try
            {
                if (address.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                {
                    string path = FilePath(address);
                    if (!File.Exists(path))
                    {
                        fetchError = "Couldn't open file " + path;
                    }
                    else
                    {
                        data = File.ReadAllBytes(path);
                    }
                    return;
                }
                Uri uri;
                if (!Uri.TryCreate(address, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
                {
                    fetchError = "Unsupported URL " + address;
                    return;
                }
                if (!IsLoopback(uri))
                {
                    fetchError = "Cannot connect to destination host " + uri.Host + " (only loopback hosts are reached here)";
                    return;
                }
                HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri);
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                }
                if (requestHeaders != null)
                {
                    foreach (KeyValuePair<string, string> h in requestHeaders)
                    {
                        if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
                        {
                            request.Content.Headers.Remove(h.Key);
                            request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                    }
                }
                using (HttpResponseMessage response = http.Send(request))
                {
                    data = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers)
                    {
                        headers[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                    }
                    foreach (KeyValuePair<string, IEnumerable<string>> h in response.Content.Headers)
                    {
                        headers[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                    }
                    headers["STATUS"] = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                    if (!response.IsSuccessStatusCode)
                    {
                        fetchError = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                fetchError = e.Message;
            }
            finally
            {
                done = true;
            }
        }

        private static bool IsLoopback(Uri uri)
        {
            if (uri.IsLoopback)
            {
                return true;
            }
            IPAddress ip;
            return IPAddress.TryParse(uri.Host.Trim('[', ']'), out ip) && IPAddress.IsLoopback(ip);
        }

        /// <summary>The local path of a file:// URL ("file:///C:/x", "file:///abs/x" and "file:////abs/x").</summary>
        private static string FilePath(string address)
        {
            string p = Uri.UnescapeDataString(address.Substring(5)).TrimStart('/');
            if (p.Length >= 2 && p[1] == ':')
            {
                return p;
            }
            return "/" + p;
        }

        /// <summary>Escapes a string for use in a URL (space as "+", as the engine does).</summary>
        public static string EscapeURL(string s)
        {
            return s == null ? null : WebUtility.UrlEncode(s);
        }
    }

    /// <summary>
    /// A downloaded asset package. Packages are not built here: a package holds what the resources
    /// folder holds, and loads it as Resources.Load does (files as TextAsset, prefabs as placeholders).
    /// </summary>
    public class AssetBundle : Object
    {
        /// <summary>True when the resources folder has a file of that path.</summary>
        public bool Contains(string name)
        {
            return Resources.Load(name, typeof(TextAsset)) != null;
        }

        public Object LoadAsset(string name)
        {
            return Resources.Load(name);
        }
    }
}
