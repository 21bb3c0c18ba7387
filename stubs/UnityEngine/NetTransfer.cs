// Stand-in for the transfer engine behind Unity's WWW and UnityWebRequest (UnityEngine.Networking):
// real HTTP through one shared HttpClient on a worker task, file reads for file:// URLs and plain paths.
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    /// <summary>
    /// Start runs at most once: it records the start frame and either finishes at once for an empty
    /// URL or hands Run to a worker task. Run sends file URLs and plain paths to ReadFile, refuses
    /// other non-HTTP schemes, and otherwise streams the response through the shared client in 16
    /// KB chunks, updating received and expected so downloadProgress can read them from another
    /// thread. Every path ends in Finish, which stores data and error and calls onData before done
    /// is set, then calls onDone. A status outside 200–299 still keeps the response body as data
    /// alongside the error text.
    /// </summary>
    internal sealed class NetTransfer
    {
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true })
        {
            Timeout = Timeout.InfiniteTimeSpan
        };

        volatile bool done;
        int startFrame;
        long received;
        long expected = -1;

        public string url;
        public string method = "GET";
        public byte[] body;
        public string contentType;
        // Error texts for a failed HTTP status: WWW writes "404 Not Found", UnityWebRequest "HTTP/1.1 404 Not Found".
        public bool statusLinePrefix;

        // Results, written by the worker before done flips.
        public byte[] data;
        public string error;
        // Set for file URLs and plain paths: the local file read.
        public string localPath;
        // Called from the worker: the body just before isDone flips, then once when the transfer has ended.
        public Action<byte[]> onData;
        public Action onDone;

        public bool started { get; private set; }
        // As in Unity, a transfer is never seen done in the frame it was started.
        public bool isDone { get { return done && Time.frameCount != startFrame; } }

        public float downloadProgress
        {
            get
            {
                if (done)
                {
                    return 1f;
                }
                long total = Interlocked.Read(ref expected);
                return total > 0 ? Math.Min(1f, (float)Interlocked.Read(ref received) / total) : 0f;
            }
        }

        public void Start()
        {
            if (started)
            {
                return;
            }
            started = true;
            startFrame = Time.frameCount;
            if (string.IsNullOrEmpty(url))
            {
                Finish(null, "URL is empty");
                return;
            }
            Task.Run(Run);
        }

        // Turns "file:///a/b", "file:////a/b" and plain paths into a local path; null for other schemes.
        public static string LocalPathOf(string url)
        {
            if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                string rest = Uri.UnescapeDataString(url.Substring(5)).TrimStart('/', '\\');
                if (rest.Length > 1 && rest[1] == ':')
                {
                    return rest; // Windows drive path
                }
                return Path.DirectorySeparatorChar == '/' ? "/" + rest : rest;
            }
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            if (url.Contains("://"))
            {
                return null;
            }
            int query = url.IndexOf('?');
            return query >= 0 ? url.Substring(0, query) : url;
        }

        async Task Run()
        {
            localPath = LocalPathOf(url);
            if (localPath != null)
            {
                ReadFile();
                return;
            }
            if (!url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                Finish(null, "Unsupported URL scheme: " + url);
                return;
            }
            try
            {
                using (var request = new HttpRequestMessage(new HttpMethod(method), url))
                {
                    if (body != null)
                    {
                        request.Content = new ByteArrayContent(body);
                        if (contentType != null)
                        {
                            request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                        }
                    }
                    using (HttpResponseMessage response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead))
                    {
                        Interlocked.Exchange(ref expected, response.Content.Headers.ContentLength ?? -1);

                        var buffer = new MemoryStream();
                        using (Stream stream = await response.Content.ReadAsStreamAsync())
                        {
                            var chunk = new byte[16384];
                            int n;
                            while ((n = await stream.ReadAsync(chunk, 0, chunk.Length)) > 0)
                            {
                                buffer.Write(chunk, 0, n);
                                Interlocked.Add(ref received, n);
                            }
                        }

                        int code = (int)response.StatusCode;
                        string failure = null;
                        if (code < 200 || code > 299)
                        {
                            failure = string.Format("{0}{1} {2}", statusLinePrefix ? "HTTP/1.1 " : "", code, response.ReasonPhrase);
                        }
                        Finish(buffer.ToArray(), failure);
                    }
                }
            }
            catch (Exception e)
            {
                string message = e.InnerException != null ? e.InnerException.Message : e.Message;
                Finish(null, message);
            }
        }

        void ReadFile()
        {
            try
            {
                if (Directory.Exists(localPath))
                {
                    // A folder (the stand-in's asset bundle form): no bytes, read through WWW.assetBundle.
                    Finish(new byte[0], null);
                    return;
                }
                if (!File.Exists(localPath))
                {
                    Finish(null, "Couldn't open file " + localPath);
                    return;
                }
                byte[] bytes = File.ReadAllBytes(localPath);
                Interlocked.Exchange(ref expected, bytes.Length);
                Interlocked.Exchange(ref received, bytes.Length);
                Finish(bytes, null);
            }
            catch (Exception e)
            {
                Finish(null, e.Message);
            }
        }

        void Finish(byte[] result, string failure)
        {
            data = result;
            error = failure;
            if (onData != null)
            {
                onData(result);
            }
            done = true;
            if (onDone != null)
            {
                onDone();
            }
        }
    }
}
