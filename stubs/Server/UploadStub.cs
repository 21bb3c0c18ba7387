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
        foreach (KeyValuePair<string, string> field in ParseForm(ctx.Request.ContentType, body.ToArray()))
        {
            text.Append('[').Append(field.Key).Append("]\n").Append(HttpUtility.UrlDecode(field.Value)).Append('\n');
        }
        string file = Path.Combine(folder, string.Format("upload-{0}.txt", Interlocked.Increment(ref count)));
        File.WriteAllText(file, text.ToString());
        Console.WriteLine("Upload saved: {0} ({1} bytes)", file, body.Length);
        HttpStub.Reply(ctx, 200, Encoding.UTF8.GetBytes("ok"));
    }

    /// <summary>
    /// The text fields of a multipart/form-data body, in order; a body without a boundary has none.
    /// </summary>
    static List<KeyValuePair<string, string>> ParseForm(string contentType, byte[] body)
    {
        var fields = new List<KeyValuePair<string, string>>();
        int at = contentType == null ? -1 : contentType.IndexOf("boundary=");
        if (at < 0)
        {
            return fields;
        }
        string boundary = "--" + contentType.Substring(at + 9).Split(';')[0].Trim('"');
        foreach (string part in Encoding.UTF8.GetString(body).Split(boundary))
        {
            int name = part.IndexOf("name=\"");
            int data = part.IndexOf("\r\n\r\n");
            if (name < 0 || data < 0 || data < name)
            {
                continue;
            }
            name += 6;
            string value = part.Substring(data + 4);
            fields.Add(new KeyValuePair<string, string>(part.Substring(name, part.IndexOf('"', name) - name), value.EndsWith("\r\n") ? value.Substring(0, value.Length - 2) : value));
        }
        return fields;
    }
}
