// Stand-in for the Unity engine's WWW and WWWForm: real HTTP over HttpClient, run in the
// background while the frames go on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Dispose is empty in this stub, so disposing does not abort a download in progress, unlike
    /// Unity's WWW, which stops it.
    /// </summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient();

        volatile bool done;
        long received, expected;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
            if (postData != null) request.Content = new ByteArrayContent(postData);
            foreach (var header in headers ?? new Dictionary<string, string>())
            {
                if (request.Content != null && header.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                {
                    request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(header.Value);
                }
                else if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
                {
                    request.Content?.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            Task.Run(() => Send(request));
        }

        async Task Send(HttpRequestMessage request)
        {
            try
            {
                using (var response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead))
                {
                    var headers = new Dictionary<string, string>
                    {
                        ["STATUS"] = "HTTP/" + response.Version + " " + (int)response.StatusCode + " " + response.ReasonPhrase,
                    };
                    foreach (var header in response.Headers.Concat(response.Content.Headers))
                    {
                        headers[header.Key.ToUpperInvariant()] = string.Join(", ", header.Value);
                    }
                    responseHeaders = headers;
                    expected = response.Content.Headers.ContentLength ?? 0;
                    using (var stream = await response.Content.ReadAsStreamAsync())
                    using (var buffer = new MemoryStream())
                    {
                        var chunk = new byte[8192];
                        int read;
                        while ((read = await stream.ReadAsync(chunk, 0, chunk.Length)) > 0)
                        {
                            buffer.Write(chunk, 0, read);
                            received += read;
                        }
                        bytes = buffer.ToArray();
                    }
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.InnerException?.Message ?? e.Message;
            }
            finally
            {
                done = true;
            }
        }

        public string url { get; private set; }
        public bool isDone { get { return done; } }
        public string error { get; private set; }
        byte[] bytes = new byte[0];
        public Dictionary<string, string> responseHeaders { get; private set; } = new Dictionary<string, string>();
        public ThreadPriority threadPriority { get; set; } = ThreadPriority.Normal;

        public float progress { get { return done ? 1f : expected > 0 ? (float)received / expected : 0f; } }

        public string text { get { return done ? new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF') : string.Empty; } }

        public Texture2D texture { get { return done ? Texture2D.FromPng(Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath), bytes) : null; } }

        AssetBundle bundle;

        /// <summary>
        /// This stub reads the downloaded bytes as a zip archive, not as the Unity asset bundle
        /// format that Unity's WWW expects.
        /// </summary>
        public AssetBundle assetBundle { get { return done && error == null ? bundle = bundle ?? AssetBundle.FromZip(bytes) : null; } }

        public override bool keepWaiting { get { return !done; } }

        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }

        /// <summary>Downloads are not cached between runs, so this always downloads.</summary>
        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash) { return new WWW(url); }

        public void Dispose() { }
    }

    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }

        public byte[] data
        {
            get { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => WWW.EscapeURL(f.Key) + "=" + WWW.EscapeURL(f.Value)))); }
        }

        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { ["Content-Type"] = "application/x-www-form-urlencoded" }; }
        }
    }
}
