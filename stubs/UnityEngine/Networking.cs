// Stand-in for the Unity engine's JSON and web request classes, holding only what the game's
// scripts call: JSON is handed on to System.Text.Json, requests to HttpClient.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions publicFields = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// Unity's JsonUtility writes only serializable fields, meaning public ones and those
        /// marked SerializeField, and never properties. This version writes public fields and
        /// public properties, and skips private SerializeField fields.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), publicFields);
    }

    public class WWWForm
    {
        readonly List<string> fields = new List<string>();

        public void AddField(string fieldName, string value) =>
            fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value));

        internal byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields));
    }
}

namespace UnityEngine.Networking
{
    public class UploadHandlerRaw
    {
        internal readonly byte[] data;
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public class DownloadHandlerBuffer { }

    public class UnityWebRequest : IDisposable
    {
        /// <summary>
        /// Unity's requests have no timeout unless one is set; here every request gives up after
        /// ten seconds.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly string url, method;
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();

        public UploadHandlerRaw uploadHandler { get; set; }
        public DownloadHandlerBuffer downloadHandler { get; set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public string error { get; private set; }

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            UnityWebRequest request = new UnityWebRequest(uri, "POST") { uploadHandler = new UploadHandlerRaw(formData.data) };
            request.SetRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            return request;
        }

        public void SetRequestHeader(string name, string value) => headers[name] = value;

        // Sends the request and waits for its answer; the request is done when this returns.
        public UnityWebRequest SendWebRequest()
        {
            try
            {
                using HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method), url);
                if (uploadHandler != null) message.Content = new ByteArrayContent(uploadHandler.data);
                foreach (KeyValuePair<string, string> header in headers)
                    if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value))
                        message.Content?.Headers.TryAddWithoutValidation(header.Key, header.Value);
                using HttpResponseMessage response = client.Send(message);
                isHttpError = (int)response.StatusCode >= 400;
                if (isHttpError) error = $"HTTP/1.1 {(int)response.StatusCode} {response.ReasonPhrase}";
            }
            catch (Exception e) // no connection, or an empty or bad URL
            {
                isNetworkError = true;
                error = e.Message;
            }
            return this;
        }

        public void Dispose() { }
    }
}
