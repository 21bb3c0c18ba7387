// Stand-in for Unity's WWW (UnityEngine): a download or form post as a CustomYieldInstruction (done when the transfer
// ends); http(s) goes over HttpClient, file:// URLs and plain paths read the file.
using System.Text;
using System.Web;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        readonly NetTransfer transfer;
        AssetBundle bundle;
        bool bundleLoaded;

        public WWW(string url)
            : this(url, null, null)
        {
        }

        public WWW(string url, WWWForm form)
            : this(url, form.data, form.headers["Content-Type"])
        {
        }

        WWW(string url, byte[] postData, string contentType)
        {
            transfer = new NetTransfer { url = url };
            if (postData != null)
            {
                transfer.method = "POST";
                transfer.body = postData;
                transfer.contentType = contentType;
            }
            transfer.Start();
        }

        public bool isDone { get { return transfer.isDone; } }
        public float progress { get { return transfer.downloadProgress; } }
        public override bool keepWaiting { get { return !transfer.isDone; } }

        // Null on success; otherwise "404 Not Found", "Couldn't open file ..." or the network failure's message.
        public string error { get { return transfer.isDone ? transfer.error : null; } }

        public byte[] bytes
        {
            get { return transfer.isDone && transfer.data != null ? transfer.data : new byte[0]; }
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

        // Form-style escaping: UTF-8, spaces as '+'.
        public static string EscapeURL(string s)
        {
            if (s == null)
            {
                return null;
            }
            return s.Length == 0 ? "" : HttpUtility.UrlEncode(s, Encoding.UTF8);
        }

        public static string UnEscapeURL(string s)
        {
            if (s == null)
            {
                return null;
            }
            return HttpUtility.UrlDecode(s, Encoding.UTF8);
        }
    }
}
