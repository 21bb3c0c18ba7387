// Stand-in for the game's bug-report service (Config.xml bugReportUrl, path /upload): takes the
// multipart form BugReport posts and keeps each upload as one file of its fields.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public static class UploadStub
{
    static string folder;
    static int count;

    /// <summary>
    /// Saves uploads under dir, or under a new temporary folder when dir is null.
    /// </summary>
    public static void Register(HttpStub http, string dir)
    {
        folder = Path.GetFullPath(dir ?? Path.Combine(Path.GetTempPath(), "stub-uploads-" + DateTime.Now.ToString("yyyyMMdd-HHmmss")));
        Directory.CreateDirectory(folder);
        Console.WriteLine("Bug report uploads: POST /upload, saved under {0}", folder);
        http.Routes["upload"] = Save;
    }

    /// <summary>
    /// Writes one file, upload-N.txt, with a "[name]" line before each field's value. The game
    /// URL-escapes the free text (version, deviceinfo, content), so values are kept unescaped.
    /// </summary>
    static void Save(HttpListenerContext ctx)
    {
        var body = new MemoryStream();
        ctx.Request.InputStream.CopyTo(body);
        var text = new StringBuilder();
        foreach (KeyValuePair<string, byte[]> field in HttpStub.ParseForm(ctx.Request.ContentType, body.ToArray()))
        {
            text.Append('[').Append(field.Key).Append("]\n").Append(HttpUtility.UrlDecode(Encoding.UTF8.GetString(field.Value))).Append('\n');
        }
        string file = Path.Combine(folder, string.Format("upload-{0}.txt", Interlocked.Increment(ref count)));
        File.WriteAllText(file, text.ToString());
        Console.WriteLine("Upload saved: {0} ({1} bytes)", file, body.Length);
        HttpStub.Reply(ctx, 200, Encoding.UTF8.GetBytes("ok"));
    }
}
