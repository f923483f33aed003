// Stand-in of the Unity 4 engine (UnityEngine): WWW (synchronous file read or HTTP request), AssetBundle over bytes, Resources from dataPath/Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    // does its work in the constructor, so it is done when first yielded
    public class WWW
    {
        static readonly HttpClient http = new HttpClient(new HttpClientHandler { UseCookies = false }) { Timeout = TimeSpan.FromSeconds(30) };
        AssetBundle m_bundle;

        public string url { get; private set; }
        public byte[] bytes { get; private set; }
        public string text { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return true; } }
        public Dictionary<string, string> responseHeaders { get; private set; }

        public WWW(string url) : this(url, null, null) { }

        // postData null = GET
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            bytes = new byte[0];
            responseHeaders = new Dictionary<string, string>();
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                Request(postData, headers);
            else
                ReadFile();
            text = Decode(bytes);
        }

        void ReadFile()
        {
            string path = url;
            if (path.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                path = path.Substring(7);
                if (path.Length > 2 && path[0] == '/' && path[2] == ':') path = path.Substring(1); // file:///C:/...
            }
            if (!File.Exists(path) && File.Exists(Uri.UnescapeDataString(path))) path = Uri.UnescapeDataString(path);
            try { bytes = File.ReadAllBytes(path); }
            catch (Exception) { error = "Couldn't open file " + path; }
        }

        void Request(byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (postData != null) req.Content = new ByteArrayContent(postData);
                if (headers != null)
                    foreach (KeyValuePair<string, string> h in headers)
                        if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
                            req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                // The request blocks the calling thread until the response arrives or the
                // 30-second timeout passes, while Unity's WWW downloads in the background and is
                // polled or yielded.
                using (HttpResponseMessage res = http.Send(req))
                {
                    foreach (KeyValuePair<string, IEnumerable<string>> h in res.Headers.Concat(res.Content.Headers))
                        responseHeaders[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                    responseHeaders["STATUS"] = "HTTP/" + res.Version + " " + (int)res.StatusCode + " " + res.ReasonPhrase;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        res.Content.ReadAsStream().CopyTo(ms);
                        bytes = ms.ToArray();
                    }
                    if ((int)res.StatusCode >= 400) error = (int)res.StatusCode + " " + res.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                error = ex.InnerException != null ? ex.Message + " " + ex.InnerException.Message : ex.Message;
            }
        }

        internal static string Decode(byte[] b)
        {
            if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) return Encoding.UTF8.GetString(b, 3, b.Length - 3);
            return Encoding.UTF8.GetString(b);
        }

        // null when the download failed
        public AssetBundle assetBundle
        {
            get
            {
                if (m_bundle == null && error == null) m_bundle = new AssetBundle(Path.GetFileNameWithoutExtension(url));
                return m_bundle;
            }
        }

        /// <summary>
        /// The version is ignored and nothing is cached, so every call reads or downloads again,
        /// while Unity keeps bundles in a cache keyed by version.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
    }

    public class AssetBundle : Object
    {
        // a blank placeholder prefab
        public Object mainAsset { get; private set; }

        internal AssetBundle(string name)
        {
            this.name = name;
            GameObject g = new GameObject(name);
            PlayerLoop.MakePrefab(g);
            mainAsset = g;
        }

        /// <summary>
        /// Unload(false) does nothing here, while Unity frees the bundle's own data and keeps the
        /// objects already loaded from it.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) Object.Destroy(mainAsset);
        }
    }

    public static class Resources
    {
        // dataPath/Resources/path.*: a .mat gives a Material, anything else a TextAsset; null when missing
        public static Object Load(string path)
        {
            string full = Path.Combine(Application.dataPath, "Resources", path);
            string dir = Path.GetDirectoryName(full), file = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            foreach (string f in Directory.GetFiles(dir, file + ".*").OrderBy(x => x, StringComparer.Ordinal))
            {
                if (Path.GetFileNameWithoutExtension(f) != file || f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
                if (f.EndsWith(".mat", StringComparison.OrdinalIgnoreCase)) return new Material(file);
                byte[] b = File.ReadAllBytes(f);
                return new TextAsset(file, b, WWW.Decode(b));
            }
            return null;
        }

        // every live scene object of that type, active or not
        public static Object[] FindObjectsOfTypeAll(Type type) { return PlayerLoop.SceneObjects(type).ToArray(); }
    }
}
