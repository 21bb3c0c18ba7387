// Stand-in for Unity's WWW (UnityEngine): a download or form post as a CustomYieldInstruction (done when the transfer
// ends); http(s) goes over HttpClient, file:// URLs and plain paths read the file.
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly NetTransfer transfer;
        AssetBundle bundle;
        bool bundleLoaded;

        public WWW(string url)
            : this(url, null, null, null)
        {
        }

        public WWW(string url, WWWForm form)
            : this(url, form.data, form.headers, null)
        {
        }

        public WWW(string url, byte[] postData)
            : this(url, postData, null, "application/x-www-form-urlencoded")
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
            : this(url, postData, headers, "application/x-www-form-urlencoded")
        {
        }

        WWW(string url, byte[] postData, Dictionary<string, string> headers, string defaultType)
        {
            transfer = new NetTransfer { url = url };
            if (postData != null)
            {
                transfer.method = "POST";
                transfer.body = postData;
                transfer.contentType = defaultType;
            }
            if (headers != null)
            {
                foreach (var pair in headers)
                {
                    if (string.Equals(pair.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                    {
                        transfer.contentType = pair.Value;
                    }
                    else
                    {
                        transfer.requestHeaders[pair.Key] = pair.Value;
                    }
                }
            }
            transfer.Start();
        }

        public string url { get { return transfer.url; } }
        public bool isDone { get { return transfer.isDone; } }
        public float progress { get { return transfer.downloadProgress; } }
        public float uploadProgress { get { return transfer.uploadedProgress; } }
        public int bytesDownloaded { get { return (int)transfer.downloadedBytes; } }
        public override bool keepWaiting { get { return !transfer.isDone; } }

        // Null on success; otherwise "404 Not Found", "Couldn't open file ..." or the network failure's message.
        public string error { get { return transfer.isDone ? transfer.error : null; } }

        public byte[] bytes
        {
            get { return transfer.isDone && transfer.data != null ? transfer.data : new byte[0]; }
        }

        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }

        public Dictionary<string, string> responseHeaders
        {
            get { return transfer.isDone ? new Dictionary<string, string>(transfer.responseHeaders) : new Dictionary<string, string>(); }
        }

        // The downloaded image as a texture (a new one per call, as in Unity).
        public Texture2D texture
        {
            get
            {
                var tex = new Texture2D(2, 2);
                if (transfer.isDone && transfer.data != null)
                {
                    tex.LoadImage(transfer.data);
                }
                return tex;
            }
        }

        public Texture2D textureNonReadable { get { return texture; } }

        public void LoadImageIntoTexture(Texture2D tex)
        {
            if (tex != null && transfer.isDone && transfer.data != null)
            {
                tex.LoadImage(transfer.data);
            }
        }

        // The bundle at a local path (a folder or archive), else from the downloaded bytes; null on failure.
        public AssetBundle assetBundle
        {
            get
            {
                if (!transfer.isDone || transfer.error != null)
                {
                    return null;
                }
                if (!bundleLoaded)
                {
                    bundleLoaded = true;
                    bundle = transfer.localPath != null ? AssetBundle.LoadFromFile(transfer.localPath) : AssetBundle.LoadFromMemory(transfer.data);
                }
                return bundle;
            }
        }

        public void Dispose()
        {
            if (!transfer.isDone)
            {
                transfer.Abort();
            }
        }

        // Form-style escaping: UTF-8, spaces as '+'.
        public static string EscapeURL(string s)
        {
            return EscapeURL(s, Encoding.UTF8);
        }

        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null)
            {
                return null;
            }
            return s.Length == 0 ? "" : HttpUtility.UrlEncode(s, e ?? Encoding.UTF8);
        }

        public static string UnEscapeURL(string s)
        {
            return UnEscapeURL(s, Encoding.UTF8);
        }

        public static string UnEscapeURL(string s, Encoding e)
        {
            if (s == null)
            {
                return null;
            }
            return HttpUtility.UrlDecode(s, e ?? Encoding.UTF8);
        }
    }
}
