// Stand-in for Unity's WWW, WWWForm and AssetBundle: real HTTP (and file://) requests that finish
// in the background; a bundle's bytes are a prefab description (the same JSON as Assets/Resources).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        internal readonly List<Tuple<string, byte[], string, string>> files = new List<Tuple<string, byte[], string, string>>();
        public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value ?? "")); }
        public void AddField(string name, int value) { AddField(name, value.ToString()); }
        public void AddBinaryData(string name, byte[] contents, string fileName, string mimeType)
        {
            files.Add(Tuple.Create(name, contents, fileName, mimeType ?? "application/octet-stream"));
        }
        public void AddBinaryData(string name, byte[] contents, string fileName) { AddBinaryData(name, contents, fileName, null); }
        public byte[] data
        {
            get { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => WWW.EscapeURL(f.Key) + "=" + WWW.EscapeURL(f.Value)))); }
        }
        internal HttpContent Content()
        {
            if (files.Count == 0) return new ByteArrayContent(data) { Headers = { { "Content-Type", "application/x-www-form-urlencoded" } } };
            MultipartFormDataContent m = new MultipartFormDataContent();
            foreach (KeyValuePair<string, string> f in fields) m.Add(new StringContent(f.Value), f.Key);
            foreach (Tuple<string, byte[], string, string> f in files) m.Add(new ByteArrayContent(f.Item2), f.Item1, f.Item3);
            return m;
        }
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        static int pending;
        /// <summary>Requests not answered yet; the player's wait runs frames until none are left.</summary>
        public static int Pending { get { return pending; } }
        public readonly string url;
        byte[] result;
        string failure;
        volatile bool done;

        public WWW(string url) : this(url, (WWWForm)null) { }
        public WWW(string url, WWWForm form)
        {
            this.url = url;
            Interlocked.Increment(ref pending);
            Task.Run(async () =>
            {
                try
                {
                    if (url.StartsWith("file://")) result = File.ReadAllBytes(Uri.UnescapeDataString(url.Substring(7)));
                    else
                    {
                        HttpResponseMessage r = form == null ? await client.GetAsync(url) : await client.PostAsync(url, form.Content());
                        result = await r.Content.ReadAsByteArrayAsync();
                        if (!r.IsSuccessStatusCode) failure = (int)r.StatusCode + " " + r.ReasonPhrase;
                    }
                }
                catch (Exception e) { failure = e is HttpRequestException ? "couldn't connect to host" : e.Message; }
                finally { done = true; Interlocked.Decrement(ref pending); }
            });
        }

        public bool isDone { get { return done; } }
        /// <summary>
        /// Progress jumps from 0 straight to 1 when the request ends, unlike Unity, which reports
        /// partial progress while downloading.
        /// </summary>
        public float progress { get { return done ? 1 : 0; } }
        public int size { get { return done && result != null ? result.Length : 0; } }
        public string error { get { return done ? failure : null; } }
        public byte[] bytes { get { return done ? result ?? new byte[0] : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        /// <summary>
        /// This always returns a blank 2 by 2 texture, however the response bytes look, unlike
        /// Unity, which decodes the downloaded image.
        /// </summary>
        public Texture2D texture { get { return new Texture2D(2, 2) { name = Path.GetFileName(url) }; } }
        AssetBundle bundle;
        public AssetBundle assetBundle
        {
            get
            {
                if (bundle == null && done && failure == null)
                    bundle = new AssetBundle { mainAsset = Assets.FromJson(text, Path.GetFileNameWithoutExtension(url)) };
                return bundle;
            }
        }
        public AudioClip GetAudioClip(bool threeD, bool stream) { return AudioClip.FromWav(Path.GetFileNameWithoutExtension(url), bytes); }
        public AudioClip audioClip { get { return GetAudioClip(false, false); } }
        public void Dispose() { }
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }
        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString((s ?? "").Replace("+", " ")); }
    }

    public class AssetBundle : Object
    {
        public Object mainAsset;
        public void Unload(bool unloadAllLoadedObjects) { }
    }
}
