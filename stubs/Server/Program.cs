// Stand-in for the game's servers, on 127.0.0.1 only: an HTTP server serving a folder as the CDN
// (version file, patch lists, patch archives), and the services added in the files beside it.
// Usage: Server [--port 18080] [--root stubs/Server/cdn] [--uploads DIR] [--cloud-keys AK:SK] [--cloud-dir DIR]
//   [--game-port 18888] [--game-ping off]   (game server over TCP, GameServerStub.cs)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public static class StubServer
{
    public static int Main(string[] args)
    {
        int port = 18080;
        string root = "stubs/Server/cdn";
        string uploads = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--port") port = int.Parse(args[i + 1]);
            else if (args[i] == "--root") root = args[i + 1];
            else if (args[i] == "--uploads") uploads = args[i + 1];
        }
        var http = new HttpStub(port, Path.GetFullPath(root));
        // endpoints: each stand-in service adds its routes here
        GameServerStub.Start(args);
        SignInStub.Register(http);
        CloudStub.Register(http, args);
        UploadStub.Register(http, uploads);
        http.Start();
        Console.WriteLine("Stub server: http://127.0.0.1:{0}/ serving {1}", port, http.Root);
        var quit = new ManualResetEventSlim();
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
        quit.Wait();
        http.Stop();
        return 0;
    }
}

/// <summary>
/// Answers a path from its route when it has one, else serves the file under Root by path; a
/// missing file answers 404.
/// </summary>
public class HttpStub
{
    readonly HttpListener listener = new HttpListener();
    public string Root { get; private set; }
    public readonly Dictionary<string, Action<HttpListenerContext>> Routes = new Dictionary<string, Action<HttpListenerContext>>();

    public HttpStub(int port, string root)
    {
        Root = root;
        listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
    }

    public void Start()
    {
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Handle(ctx));
            }
        });
    }

    public void Stop()
    {
        listener.Close();
    }

    void Handle(HttpListenerContext ctx)
    {
        try
        {
            string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/');
            Console.WriteLine("HTTP {0} /{1}", ctx.Request.HttpMethod, path);
            Action<HttpListenerContext> route;
            if (Routes.TryGetValue(path, out route))
            {
                route(ctx);
                return;
            }
            string file = Path.GetFullPath(Path.Combine(Root, path));
            if (!file.StartsWith(Root) || !File.Exists(file))
            {
                Reply(ctx, 404, new byte[0]);
                return;
            }
            Reply(ctx, 200, File.ReadAllBytes(file));
        }
        catch (Exception e)
        {
            Console.WriteLine("HTTP error: {0}", e.Message);
            try { Reply(ctx, 500, new byte[0]); } catch (Exception) { }
        }
    }

    /// <summary>
    /// The parts of a multipart/form-data body, in order, by name (bytes kept as sent); a body
    /// without a boundary has none.
    /// </summary>
    public static List<KeyValuePair<string, byte[]>> ParseForm(string contentType, byte[] body)
    {
        var fields = new List<KeyValuePair<string, byte[]>>();
        int at = contentType == null ? -1 : contentType.IndexOf("boundary=");
        if (at < 0)
        {
            return fields;
        }
        // Latin-1 maps each byte to one char, so offsets in the text are offsets in the body.
        string text = Encoding.Latin1.GetString(body);
        string boundary = "--" + contentType.Substring(at + 9).Split(';')[0].Trim('"');
        foreach (string part in text.Split(boundary))
        {
            int head = part.IndexOf("\r\n\r\n");
            int name = part.IndexOf("name=\"");
            if (head < 0 || name < 0 || name > head)
            {
                continue;
            }
            string field = part.Substring(name + 6, part.IndexOf('"', name + 6) - name - 6);
            string value = part.Substring(head + 4);
            if (value.EndsWith("\r\n")) value = value.Substring(0, value.Length - 2);
            fields.Add(new KeyValuePair<string, byte[]>(field, Encoding.Latin1.GetBytes(value)));
        }
        return fields;
    }

    public static void Reply(HttpListenerContext ctx, int status, byte[] body)
    {
        ctx.Response.StatusCode = status;
        ctx.Response.ContentLength64 = body.Length;
        ctx.Response.OutputStream.Write(body, 0, body.Length);
        ctx.Response.Close();
    }
}
