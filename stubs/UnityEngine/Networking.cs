// Stand-in for the Unity engine: WWW (real HTTP on a background task, hosts mapped by EngineHost.MapHost) and WWWForm.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
    }

    public sealed class WWW : IDisposable
    {
        internal static readonly Dictionary<string, string> hostMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Requests here give up after 30 seconds and report "Request timeout" as the error, while
        /// Unity's WWW sets no such limit.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        volatile bool done;
        byte[] data;
        string err;

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form)
        {
            Task.Run(async () =>
            {
                try
                {
                    var target = Map(url);
                    using var response = form == null
                        ? await client.GetAsync(target)
                        : await client.PostAsync(target, new FormUrlEncodedContent(form.fields));
                    data = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode) err = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
                catch (Exception e)
                {
                    err = e is TaskCanceledException ? "Request timeout" : e.Message;
                    data = new byte[0];
                }
                done = true;
            });
        }

        static Uri Map(string url)
        {
            var ub = new UriBuilder(url);
            if (hostMap.TryGetValue(ub.Host, out var address))
            {
                int colon = address.LastIndexOf(':');
                if (colon > 0 && int.TryParse(address.Substring(colon + 1), out int port)) { ub.Host = address.Substring(0, colon); ub.Port = port; }
                else ub.Host = address;
            }
            return ub.Uri;
        }

        /// <summary>Nothing native to release here: the response is managed memory.</summary>
        public void Dispose() { }

        public bool isDone => done;
        public string error => done ? err : null;
        public string text => done ? System.Text.Encoding.UTF8.GetString(data) : "";

        public Texture2D texture
        {
            get
            {
                if (!done || err != null) return null;
                var t = new Texture2D(2, 2);
                return t.LoadImage(data) ? t : null;
            }
        }
    }
}

namespace UnityEngine.Networking
{
    // Nothing of it is used; a namespace reaches another assembly only through a type in it.
    internal static class NamespaceMarker { }
}
