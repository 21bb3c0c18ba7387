// Stand-in for Unity's UnityWebRequest and download handlers (UnityEngine.Networking): real HTTP through HttpClient on a
// worker task (file reads for file:// URLs and plain paths); isDone flips when the transfer ends.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class DownloadHandler : IDisposable
    {
        byte[] received;
        bool complete;

        internal DownloadHandler()
        {
        }

        public bool isDone { get { return complete; } }
        public byte[] data { get { return GetData(); } }
        public string text { get { return GetText(); } }

        protected virtual byte[] GetData()
        {
            return received;
        }

        // UTF-8 text of the body (a leading BOM dropped).
        protected virtual string GetText()
        {
            byte[] b = GetData();
            if (b == null)
            {
                return "";
            }
            int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(b, skip, b.Length - skip);
        }

        internal virtual void Receive(byte[] body)
        {
            received = body ?? new byte[0];
            complete = true;
        }

        public virtual void Dispose()
        {
            received = null;
        }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public DownloadHandlerBuffer()
        {
        }

        public static string GetContent(UnityWebRequest www)
        {
            return www.downloadHandler != null ? www.downloadHandler.text : null;
        }
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D tex;

        public DownloadHandlerTexture()
            : this(true)
        {
        }

        public DownloadHandlerTexture(bool readable)
        {
        }

        // The downloaded image (created on first read; 2x2 when the bytes are no PNG/JPEG).
        public Texture2D texture
        {
            get
            {
                if (tex == null && data != null)
                {
                    tex = new Texture2D(2, 2);
                    tex.LoadImage(data);
                }
                return tex;
            }
        }

        protected override string GetText()
        {
            throw new NotSupportedException("Raw text access is not supported for texture download handlers");
        }

        public static Texture2D GetContent(UnityWebRequest www)
        {
            var handler = www.downloadHandler as DownloadHandlerTexture;
            if (handler == null)
            {
                throw new InvalidOperationException("The UnityWebRequest has no DownloadHandlerTexture.");
            }
            return handler.texture;
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET) { downloadHandler = new DownloadHandlerTexture() };
        }

        public static UnityWebRequest GetTexture(string uri, bool nonReadable)
        {
            return GetTexture(uri);
        }
    }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";
        public const string kHttpVerbHEAD = "HEAD";
        public const string kHttpVerbDELETE = "DELETE";

        readonly NetTransfer transfer = new NetTransfer { statusLinePrefix = true };
        UnityWebRequestAsyncOperation operation;

        public UnityWebRequest()
        {
        }

        public UnityWebRequest(string url)
        {
            this.url = url;
        }

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
        }

        public string url { get { return transfer.url; } set { transfer.url = value; } }
        public string method { get { return transfer.method; } set { transfer.method = (value ?? kHttpVerbGET).ToUpperInvariant(); } }
        public DownloadHandler downloadHandler { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool chunkedTransfer { get; set; }
        public bool useHttpContinue { get; set; } = true;
        public int redirectLimit { get; set; } = 32;

        // Seconds; 0 waits without limit.
        public int timeout { get { return transfer.timeoutSeconds; } set { transfer.timeoutSeconds = Math.Max(0, value); } }

        public bool isDone { get { return transfer.isDone; } }

        public bool isModifiable { get { return !transfer.started; } }
        public bool isNetworkError { get { return isDone && transfer.isNetworkError; } }
        public bool isHttpError { get { return isDone && transfer.isHttpError; } }

        // Null on success; "HTTP/1.1 404 Not Found" for an HTTP failure, else the transfer's failure text.
        public string error { get { return isDone ? transfer.error : null; } }
        public long responseCode { get { return isDone ? transfer.responseCode : (transfer.started ? -1 : 0); } }
        public float downloadProgress { get { return transfer.started ? transfer.downloadProgress : -1f; } }
        public float uploadProgress { get { return transfer.started ? transfer.uploadedProgress : -1f; } }
        public ulong downloadedBytes { get { return (ulong)transfer.downloadedBytes; } }
        public ulong uploadedBytes { get { return transfer.uploadedProgress >= 1f && transfer.body != null ? (ulong)transfer.body.Length : 0UL; } }

        public void SetRequestHeader(string name, string value)
        {
            if (transfer.started)
            {
                throw new InvalidOperationException("UnityWebRequest has already been sent and its request headers cannot be altered");
            }
            if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase))
            {
                transfer.contentType = value;
            }
            else
            {
                transfer.requestHeaders[name] = value;
            }
        }

        public string GetRequestHeader(string name)
        {
            if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase))
            {
                return transfer.contentType;
            }
            string v;
            return transfer.requestHeaders.TryGetValue(name, out v) ? v : null;
        }

        public string GetResponseHeader(string name)
        {
            string v;
            return isDone && transfer.responseHeaders.TryGetValue(name, out v) ? v : null;
        }

        public Dictionary<string, string> GetResponseHeaders()
        {
            return isDone ? new Dictionary<string, string>(transfer.responseHeaders) : null;
        }

        // Starts the transfer (once); the operation completes when it ends.
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (operation != null)
            {
                throw new InvalidOperationException("UnityWebRequest has already been sent; don't send it again.");
            }
            operation = new UnityWebRequestAsyncOperation { webRequest = this };
            UnityWebRequestAsyncOperation op = operation;
            transfer.onProgress = p => op.progress = p;
            transfer.onData = body =>
            {
                if (downloadHandler != null)
                {
                    downloadHandler.Receive(body);
                }
            };
            transfer.onDone = () => op.Complete();
            transfer.Start();
            return operation;
        }

        public AsyncOperation Send()
        {
            return SendWebRequest();
        }

        public void Abort()
        {
            transfer.Abort();
        }

        public void Dispose()
        {
            if (!transfer.isDone)
            {
                transfer.Abort();
            }
            if (disposeDownloadHandlerOnDispose && downloadHandler != null)
            {
                downloadHandler.Dispose();
            }
        }

        internal void SetBody(byte[] body, string contentType)
        {
            transfer.body = body;
            transfer.contentType = contentType;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer());
        }

        public static UnityWebRequest GetTexture(string uri)
        {
            return UnityWebRequestTexture.GetTexture(uri);
        }

        public static UnityWebRequest Head(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbHEAD);
        }

        public static UnityWebRequest Delete(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbDELETE);
        }

        // The string is form-URL-encoded, as Unity does.
        public static UnityWebRequest Post(string uri, string postData)
        {
            var request = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer());
            string encoded = string.IsNullOrEmpty(postData) ? "" : WWW.EscapeURL(postData);
            request.SetBody(Encoding.UTF8.GetBytes(encoded), "application/x-www-form-urlencoded");
            return request;
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var request = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer());
            string type;
            formData.headers.TryGetValue("Content-Type", out type);
            request.SetBody(formData.data, type);
            return request;
        }

        public static UnityWebRequest Post(string uri, List<IMultipartFormSection> multipartFormSections)
        {
            string boundary = NetMultipart.NewBoundary();
            var request = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer());
            request.SetBody(NetMultipart.Build(multipartFormSections, boundary), "multipart/form-data; boundary=" + boundary);
            return request;
        }

        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            var form = new WWWForm();
            foreach (var pair in formFields)
            {
                form.AddField(pair.Key, pair.Value);
            }
            return Post(uri, form);
        }
    }
}
