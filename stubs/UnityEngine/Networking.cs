// Stand-in for Unity (not Unity itself): UnityWebRequest over HttpClient. Every request goes to the GAME_SERVER address
// (default http://127.0.0.1:5080), keeping its path and query, with the Host header of the host the script named.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler { public string text { get; internal set; } = ""; }

    /// <summary>
    /// Only isDone is offered here; Unity's operation also has progress and a completed event.
    /// </summary>
    public class UnityWebRequestAsyncOperation : YieldInstruction
    {
        internal Task task;
        public bool isDone => task.IsCompleted;
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        readonly string url, method;
        readonly WWWForm form;
        UnityWebRequest(string url, string method, WWWForm form) { this.url = url; this.method = method; this.form = form; }
        public int timeout { get; set; }
        public string error { get; private set; }
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();
        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET", null);
        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest(uri, "POST", formData);
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
        public UnityWebRequestAsyncOperation SendWebRequest() => new UnityWebRequestAsyncOperation { task = Task.Run(Send) };
        /// <summary>
        /// Does nothing here; Unity's Dispose releases the request's resources.
        /// </summary>
        public void Dispose() { }

        async Task Send()
        {
            try
            {
                var named = new Uri(url);
                var server = Environment.GetEnvironmentVariable("GAME_SERVER") is { Length: > 0 } s ? s : "http://127.0.0.1:5080";
                var request = new HttpRequestMessage(new HttpMethod(method), server.TrimEnd('/') + named.PathAndQuery);
                request.Headers.Host = named.Authority;
                if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
                using var cts = new CancellationTokenSource(timeout > 0 ? TimeSpan.FromSeconds(timeout) : Timeout.InfiniteTimeSpan);
                using var response = await client.SendAsync(request, cts.Token);
                downloadHandler.text = await response.Content.ReadAsStringAsync(cts.Token);
                if (!response.IsSuccessStatusCode) error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (OperationCanceledException) { error = "Request timeout"; }
            catch (UriFormatException) { error = "Cannot resolve destination host"; }
            catch (Exception) { error = "Cannot connect to destination host"; }
        }
    }
}
