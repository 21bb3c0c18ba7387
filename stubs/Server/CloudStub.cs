// Stand-in for the cloud storage's form upload service (CloudManager's UpLoad): POST /cloud with the
// fields key, token and file; checks the token (accessKey:signature:policy) against its own key pair,
// saves the file and answers JSON with key and hash, as the real service does.
// Options: --cloud-keys ACCESS:SECRET (default below, what the game's InitCloud is given), --cloud-dir DIR.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

public static class CloudStub
{
    public static string AccessKey = "stub-access-key";
    public static string SecretKey = "stub-secret-key";
    static string folder;

    public static void Register(HttpStub http, string[] args)
    {
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--cloud-keys")
            {
                string[] pair = args[i + 1].Split(':');
                AccessKey = pair[0];
                SecretKey = pair[1];
            }
            else if (args[i] == "--cloud-dir") folder = args[i + 1];
        }
        folder = Path.GetFullPath(folder ?? Path.Combine(Path.GetTempPath(), "stub-cloud"));
        Directory.CreateDirectory(folder);
        Console.WriteLine("Cloud uploads: POST /cloud, access key {0}, saved under {1}", AccessKey, folder);
        http.Routes["cloud"] = Upload;
    }

    static void Upload(HttpListenerContext ctx)
    {
        var body = new MemoryStream();
        ctx.Request.InputStream.CopyTo(body);
        var fields = new Dictionary<string, byte[]>();
        foreach (KeyValuePair<string, byte[]> field in HttpStub.ParseForm(ctx.Request.ContentType, body.ToArray()))
        {
            fields[field.Key] = field.Value;
        }
        byte[] key, token, file;
        if (!fields.TryGetValue("key", out key) || !fields.TryGetValue("token", out token) || !fields.TryGetValue("file", out file))
        {
            Answer(ctx, 400, new { error = "key, token and file are required" });
            return;
        }
        string check = CheckToken(Encoding.UTF8.GetString(token));
        if (check != null)
        {
            Console.WriteLine("Cloud upload refused: {0}", check);
            Answer(ctx, 401, new { error = check });
            return;
        }
        string name = Encoding.UTF8.GetString(key);
        File.WriteAllBytes(Path.Combine(folder, Path.GetFileName(name)), file);
        // The service's hash of a small file: 0x16 then the SHA-1 of the bytes, URL-safe base64.
        byte[] hash = new byte[21];
        hash[0] = 0x16;
        SHA1.HashData(file).CopyTo(hash, 1);
        Console.WriteLine("Cloud upload: {0} ({1} bytes)", name, file.Length);
        Answer(ctx, 200, new { key = name, hash = UrlSafe(hash) });
    }

    /// <summary>
    /// Null for a good token, else why it is refused.
    /// </summary>
    static string CheckToken(string token)
    {
        string[] parts = token.Split(':');
        if (parts.Length != 3 || parts[0] != AccessKey)
        {
            return "unknown access key";
        }
        using (var hmac = new HMACSHA1(Encoding.UTF8.GetBytes(SecretKey)))
        {
            if (UrlSafe(hmac.ComputeHash(Encoding.UTF8.GetBytes(parts[2]))) != parts[1])
            {
                return "bad token signature";
            }
        }
        using (JsonDocument policy = JsonDocument.Parse(Convert.FromBase64String(parts[2].Replace('-', '+').Replace('_', '/'))))
        {
            JsonElement scope, deadline;
            if (!policy.RootElement.TryGetProperty("scope", out scope) || string.IsNullOrEmpty(scope.GetString()))
            {
                return "policy has no scope";
            }
            if (!policy.RootElement.TryGetProperty("deadline", out deadline) || deadline.GetInt64() < DateTimeOffset.UtcNow.ToUnixTimeSeconds())
            {
                return "token out of date";
            }
        }
        return null;
    }

    static string UrlSafe(byte[] data)
    {
        return Convert.ToBase64String(data).Replace('+', '-').Replace('/', '_');
    }

    static void Answer(HttpListenerContext ctx, int status, object json)
    {
        ctx.Response.ContentType = "application/json";
        HttpStub.Reply(ctx, status, JsonSerializer.SerializeToUtf8Bytes(json));
    }
}
