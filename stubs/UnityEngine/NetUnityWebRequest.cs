// Stand-in for Unity's UnityWebRequest and download handlers (UnityEngine.Networking): real HTTP through HttpClient on a
// worker task (file reads for file:// URLs and plain paths); isDone flips when the transfer ends.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public class DownloadHandler
    {
        byte[] received;

        internal DownloadHandler()
        {
        }

        public byte[] data { get { return GetData(); } }
        public string text { get { return GetText(); } }

        protected virtual byte[] GetData()
        {
            return received;
        }

        // UTF-8 text of the body (a leading BOM dropped).
        protected virtual string GetText()
        {
            // Always decoded as UTF-8 here, while Unity's DownloadHandler decodes with the charset
            // named in the response's Content-Type and falls back to UTF-8 only when none is
            // given.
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
        }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public DownloadHandlerBuffer()
        {
        }
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D tex;

        public DownloadHandlerTexture()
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
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET) { downloadHandler = new DownloadHandlerTexture() };
        }
    }

    public class UnityWebRequest
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";

        readonly NetTransfer transfer = new NetTransfer { statusLinePrefix = true };
        UnityWebRequestAsyncOperation operation;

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

        public bool isDone { get { return transfer.isDone; } }

        // Null on success; "HTTP/1.1 404 Not Found" for an HTTP failure, else the transfer's failure text.
        public string error { get { return isDone ? transfer.error : null; } }
        public float downloadProgress { get { return transfer.started ? transfer.downloadProgress : -1f; } }

        // Starts the transfer (once); the operation completes when it ends.
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (operation != null)
            {
                throw new InvalidOperationException("UnityWebRequest has already been sent; don't send it again.");
            }
            operation = new UnityWebRequestAsyncOperation();
            UnityWebRequestAsyncOperation op = operation;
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
    }
}
