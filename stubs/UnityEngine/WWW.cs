// Stand-in for Unity's WWW, WWWForm, AssetBundle and Caching (UnityEngine): real HTTP with HttpClient; asset bundles hold placeholders.
// Bundles loaded through LoadFromCacheOrDownload are kept on the device (Caching).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };
        volatile bool finished;
        byte[] data = new byte[0];
        string failure;
        AssetBundle bundle;

        public string url { get; }
        public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>();

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form?.data, form?.contentType) { }
        public WWW(string url, byte[] postData) : this(url, postData, "application/x-www-form-urlencoded") { }

        WWW(string url, byte[] postData, string contentType, string cacheFile = null)
        {
            this.url = url;
            Task.Run(() => Fetch(postData, contentType, cacheFile));
        }

        // The game's servers are the stand-in server: every http(s) URL keeps its path and query and goes
        // to GAME_SERVER (host:port, on this machine), or to 127.0.0.1 when it is not set.
        static string Redirect(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https")) return url;
            string server = Environment.GetEnvironmentVariable("GAME_SERVER");
            if (string.IsNullOrEmpty(server)) server = "127.0.0.1:" + uri.Port;
            return "http://" + server + uri.PathAndQuery;
        }

        async Task Fetch(byte[] postData, string contentType, string cacheFile)
        {
            string url = Redirect(this.url);
            try
            {
                if (cacheFile != null && File.Exists(cacheFile)) data = File.ReadAllBytes(cacheFile);
                else if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                {
                    data = File.ReadAllBytes(new Uri(url).LocalPath);
                }
                else
                {
                    HttpResponseMessage resp;
                    if (postData != null)
                    {
                        var content = new ByteArrayContent(postData);
                        content.Headers.TryAddWithoutValidation("Content-Type", contentType ?? "application/x-www-form-urlencoded");
                        resp = await http.PostAsync(url, content).ConfigureAwait(false);
                    }
                    else resp = await http.GetAsync(url).ConfigureAwait(false);
                    using (resp)
                    {
                        data = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        lock (responseHeaders)
                            foreach (var h in resp.Headers) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                        if (!resp.IsSuccessStatusCode) failure = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                        else if (cacheFile != null) { Directory.CreateDirectory(Path.GetDirectoryName(cacheFile)); File.WriteAllBytes(cacheFile, data); }
                    }
                }
            }
            catch (Exception e)
            {
                failure = e is TaskCanceledException ? "Request timeout" : e.Message;
            }
            finished = true;
        }

        public bool isDone { get { return finished; } }
        /// <summary>
        /// Progress is fixed at 0 until the request ends and then jumps to 1; Unity reports
        /// fractional progress while the transfer runs.
        /// </summary>
        public float progress { get { return finished ? 1f : 0f; } }
        public float uploadProgress { get { return finished ? 1f : 0f; } }
        public string error { get { return finished ? failure : null; } }
        public byte[] bytes { get { return finished ? data : new byte[0]; } }
        public int size { get { return bytes.Length; } }
        public string text
        {
            get
            {
                if (!finished) return "";
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }
        public AssetBundle assetBundle
        {
            get
            {
                if (!finished || failure != null) return null;
                // The bundle is named after the URL's file name and the downloaded bytes are never
                // read, whereas Unity builds the bundle from those bytes.
                return bundle ?? (bundle = new AssetBundle { name = Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath) });
            }
        }
        /// <summary>
        /// Disposing does nothing here, so the request keeps running to its end; Unity's Dispose
        /// stops the download.
        /// </summary>
        public void Dispose() { }

        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url, null, null, Caching.FileOf(url, version)); }
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }
        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s ?? ""); }
    }

    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public string contentType { get { return "application/x-www-form-urlencoded"; } }
        public byte[] data
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var f in fields)
                {
                    if (sb.Length > 0) sb.Append('&');
                    sb.Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }

    // a downloaded bundle: its content was made in the editor, so every asset in it is a blank placeholder
    public sealed class AssetBundle : Object
    {
        readonly Dictionary<(string, Type), Object> assets = new Dictionary<(string, Type), Object>();
        public Object mainAsset { get { return Load(name); } }
        public Object Load(string name) { return Load(name, typeof(Object)); }
        public Object Load(string name, Type type)
        {
            if (destroyed) return null;
            var key = (name, type ?? typeof(Object));
            if (!assets.TryGetValue(key, out var a) || Object.IsNull(a)) assets[key] = a = Resources.MissingArt(name, key.Item2);
            return a;
        }
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (var a in assets.Values) Host.DestroyNow(a);
            assets.Clear();
            destroyed = true;
        }
    }

    public static class Caching
    {
        // downloaded bundles are kept on the device (Application.temporaryCachePath/Cache), one file per URL and version;
        // the URL's host is left out, as every host is the stand-in server (GAME_SERVER) whatever its port
        static string Folder { get { return Path.Combine(Application.temporaryCachePath, "Cache"); } }
        internal static string FileOf(string url, int version)
        {
            Uri uri;
            string key = Uri.TryCreate(url, UriKind.Absolute, out uri) ? uri.AbsolutePath : url;
            return Path.Combine(Folder, Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(Encoding.UTF8.GetBytes(key))) + "." + version);
        }
        public static bool IsVersionCached(string url, int version) { return File.Exists(FileOf(url, version)); }
        public static bool CleanCache() { if (Directory.Exists(Folder)) Directory.Delete(Folder, true); return true; }
        public static bool ready { get { return true; } }
    }
}
