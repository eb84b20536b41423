// Stand-in of the Unity 4 engine: WWW and WWWForm over real HTTP. The setting GAME_SERVER (a base URL such as
// http://127.0.0.1:PORT) sends every http(s)://HOST/path request to that server, path kept. A request runs to
// its end when made, so a run is repeatable; the coroutine that yields it resumes on the next frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        internal readonly List<Tuple<string, byte[], string, string>> files = new List<Tuple<string, byte[], string, string>>();
        public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value ?? "")); }
        public void AddField(string name, int value) { AddField(name, value.ToString()); }
        public void AddBinaryData(string name, byte[] data, string fileName, string mimeType) { files.Add(Tuple.Create(name, data, fileName, mimeType ?? "application/octet-stream")); }
        internal HttpContent Content()
        {
            if (files.Count == 0) return new FormUrlEncodedContent(fields);
            var m = new MultipartFormDataContent();
            foreach (var f in fields) m.Add(new StringContent(f.Value), f.Key);
            foreach (var f in files) { var c = new ByteArrayContent(f.Item2); c.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.Item4); m.Add(c, f.Item1, f.Item3); }
            return m;
        }
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public string url { get; private set; }
        public byte[] bytes { get; private set; }
        public string error { get; private set; }
        /// <summary>
        /// Fixed at true because the constructor has already run the request to its end, whereas in
        /// Unity the download runs in the background and isDone stays false until it finishes.
        /// </summary>
        public bool isDone { get { return true; } }
        public string text { get { return bytes == null ? "" : Encoding.UTF8.GetString(bytes); } }

        public WWW(string url) : this(url, (WWWForm)null) { }
        public WWW(string url, WWWForm form)
        {
            this.url = url;
            // The request is sent and answered here and blocks the caller, while Unity's
            // constructor only starts it and returns at once.
            Fetch(form == null ? null : form.Content());
        }

        // Where a request goes: GAME_SERVER, when set, takes every web request, path kept.
        public static string Route(string url)
        {
            string server = Environment.GetEnvironmentVariable("GAME_SERVER");
            Uri u;
            if (string.IsNullOrEmpty(server) || !Uri.TryCreate(url, UriKind.Absolute, out u) || (u.Scheme != "http" && u.Scheme != "https")) return url;
            return server.TrimEnd('/') + u.PathAndQuery;
        }

        void Fetch(HttpContent content)
        {
            try
            {
                if (url.StartsWith("file://"))
                {
                    string path = Uri.UnescapeDataString(url.Substring(7));
                    if (File.Exists(path)) bytes = File.ReadAllBytes(path); else error = "Couldn't open file " + path;
                    return;
                }
                string target = Route(url);
                HttpResponseMessage r = content == null ? client.GetAsync(target).GetAwaiter().GetResult() : client.PostAsync(target, content).GetAwaiter().GetResult();
                bytes = r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
            }
            catch (Exception e)
            {
                bytes = new byte[0];
                error = e is System.Threading.Tasks.TaskCanceledException ? "Timed out" : "Could not resolve host or connect: " + (e.InnerException ?? e).Message;
            }
        }

        public Texture2D texture { get { Texture2D t = new Texture2D(2, 2); t.LoadImage(bytes ?? new byte[0]); t.name = url; return t; } }
        // A WAV's own channels, rate and samples (8- or 16-bit PCM, as the server sends and SavWav writes); other bytes give an empty clip.
        public AudioClip audioClip
        {
            get
            {
                AudioClip c = new AudioClip { name = Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath), samples = 0, length = 0 };
                byte[] b = bytes ?? new byte[0];
                if (b.Length < 12 || Encoding.ASCII.GetString(b, 0, 4) != "RIFF" || Encoding.ASCII.GetString(b, 8, 4) != "WAVE") return c;
                int bits = 0;
                for (int p = 12, size; p + 8 <= b.Length; p += 8 + size + (size & 1))
                {
                    string id = Encoding.ASCII.GetString(b, p, 4);
                    size = BitConverter.ToInt32(b, p + 4);
                    if (id == "fmt ") { c.channels = BitConverter.ToInt16(b, p + 10); c.frequency = BitConverter.ToInt32(b, p + 12); bits = BitConverter.ToInt16(b, p + 22); }
                    if (id != "data" || (bits != 8 && bits != 16)) continue;
                    c.pcm = new float[Math.Min(size, b.Length - p - 8) / (bits / 8)];
                    for (int i = 0; i < c.pcm.Length; i++) c.pcm[i] = bits == 8 ? (b[p + 8 + i] - 128) / 128f : BitConverter.ToInt16(b, p + 8 + 2 * i) / 32768f;
                    c.samples = c.pcm.Length / c.channels;
                    c.length = (float)c.samples / c.frequency;
                }
                return c;
            }
        }
    }
}
