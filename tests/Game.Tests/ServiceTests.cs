/*
 * Tests the game's download, post, cloud upload, image pick and analytics services against local
 * HTTP listeners and the game's own Lua state. Most tests boot Lua through StartLua and then wait
 * on Lua globals with RunUntilLua, because results reach Lua through callbacks or BootEvents
 * entries only as frames are stepped. Server handlers run on the listener's thread and record what
 * they receive into captured variables. The tests read those variables after waiting for the
 * callback or after the using block closes the listener. Field pulls single values out of the
 * captured multipart bodies so the tests can check exactly what each service sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using LuaInterface;
using SA.Android;
using UnityEngine;
using Xunit;

public class ServiceTests
{
    static void StartLua()
    {
        // Resets with releaseMode false, where the default is true, before creating the boot
        // scene; the assertion fails the test if Lua has not ticked within the default 20 seconds.
        TestWorld.Reset(releaseMode: false);
        BootScene.Create();
        Assert.True(TestWorld.RunUntilLua());
    }

    static bool RunUntilLua(string condition)
    {
        // The condition is wrapped as a return chunk and counts only when it yields the boolean
        // true, so nil, false or any other value keeps the loop stepping for up to 10 seconds.
        return EngineLoop.RunUntil(() => TestWorld.Lua("return " + condition) is true, 10);
    }

    static string Body(HttpListenerRequest req)
    {
        var ms = new MemoryStream();
        req.InputStream.CopyTo(ms);
        return Encoding.Latin1.GetString(ms.ToArray());
    }

    /// <summary>
    /// The value of one field in a multipart body.
    /// </summary>
    static string Field(string body, string name)
    {
        // Finds the blank line that follows the field's name header and skips its 4 chars; for a
        // part 'name="age"\r\n\r\n7\r\n', the value starts after the blank line and ends at the
        // next CRLF, giving "7".
        int at = body.IndexOf("\r\n\r\n", body.IndexOf("name=\"" + name + "\"")) + 4;
        return body.Substring(at, body.IndexOf("\r\n", at) - at);
    }

    [Fact]
    public void DownloadAddsATimeStampUnlessTheCdnCacheIsAskedAndReportsProgress()
    {
        TestWorld.Reset();
        var queries = new List<string>();
        var progress = new List<object>();
        var got = new List<string>();
        // Records the first argument of every progress event, which the test expects to include
        // the url of a.txt.
        Eventer.Listener listener = Eventer.Listen("DownloadingFileProgress", args => progress.Add(args[0]));
        using (var cdn = new LoopbackHttp(req =>
        {
            // The handler runs on the listener's thread, so the list is locked; keeping path and
            // query together lets the test tell a time-stamped request from a plain one.
            lock (queries) queries.Add(req.Url.AbsolutePath + req.Url.Query);
            // Holding each reply for 200 ms keeps both downloads open across several frames while
            // progress is reported.
            Thread.Sleep(200);
            return (200, Encoding.UTF8.GetBytes("data"));
        }))
        {
            DownloadManager.Ins.Download(cdn.Url + "a.txt", (h, e, url) => got.Add(url + " " + e + h.text));
            // The extra true asks for the CDN cache, so b.txt is expected to arrive with no query,
            // while a.txt gets a "t=" stamp.
            DownloadManager.Ins.Download(cdn.Url + "b.txt", (h, e, url) => got.Add(url + " " + e + h.text), true);
            Assert.True(EngineLoop.RunUntil(() => got.Count == 2, 10));
            Assert.Contains(cdn.Url + "a.txt data", got);
            Assert.Contains(cdn.Url + "b.txt data", got);
            Assert.Contains(cdn.Url + "a.txt", progress);
        }
        // Removes the listener so later tests do not keep adding to this list.
        Eventer.Remove(listener);
        Assert.Contains("/b.txt", queries);
        Assert.Contains(queries, q => q.StartsWith("/a.txt?t="));
    }

    [Fact]
    public void PostFromLuaSendsTheTableAsAFormAndCallsLuaBack()
    {
        StartLua();
        TestWorld.Lua("function OnPosted(text, err, url) Posted = { text, err, url } end");
        string body = null;
        using (var server = new LoopbackHttp(req => { body = Body(req); return (200, Encoding.UTF8.GetBytes("ok")); }))
        {
            LuaTable form = LuaManager.Ins.NewLuaTable();
            form["nick"] = "Ann";
            form["age"] = "7";
            // The Lua table becomes the form fields and the Lua function the callback; OnPosted
            // stores its text, error and url in the global Posted.
            DownloadManager.Ins.PostFromLua(server.Url + "post", form, LuaManager.Ins.GetLuaState().GetFunction("OnPosted"));
            Assert.True(RunUntilLua("Posted ~= nil"));
            Assert.Equal(server.Url + "post", TestWorld.Lua("return Posted[3]"));
        }
        Assert.Equal("ok", TestWorld.Lua("return Posted[1]"));
        // A nil error marks success, and Lua nil comes back as null.
        Assert.Null(TestWorld.Lua("return Posted[2]"));
        Assert.Equal("Ann", Field(body, "nick"));
        Assert.Equal("7", Field(body, "age"));
    }

    [Fact]
    public void FailedDownloadsGiveTheErrorTextToTheCallerAndToLua()
    {
        StartLua();
        string notFound = null;
        using (var cdn = new LoopbackHttp(req => (404, new byte[0])))
        {
            DownloadManager.Ins.Get(cdn.Url + "missing", (h, e, url) => notFound = e);
            Assert.True(EngineLoop.RunUntil(() => notFound != null, 10));
        }
        // The error handed back is the status line itself, for example "HTTP/1.1 404 Not Found".
        Assert.Equal("HTTP/1.1 404 Not Found", notFound);

        string closed;
        // The listener is closed at once, so the url points at a port that nothing serves and the
        // connection error is expected to mention "refused".
        using (var gone = new LoopbackHttp(req => (200, new byte[0])))
        {
            closed = gone.Url + "avatar.png";
        }
        TestWorld.Lua("function OnTexture(tex, err, url) Texture = { tex, err, url } end");
        DownloadManager.Ins.GetTextureFromLua(closed, LuaManager.Ins.GetLuaState().GetFunction("OnTexture"));
        Assert.True(RunUntilLua("Texture ~= nil"));
        // On failure the texture slot is nil, while the error and the requested url are still
        // passed.
        Assert.Null(TestWorld.Lua("return Texture[1]"));
        Assert.Contains("refused", (string)TestWorld.Lua("return Texture[2]"));
        Assert.Equal(closed, TestWorld.Lua("return Texture[3]"));
    }

    [Fact]
    public void UploadPostsKeyTokenAndFileWithATokenSignedByTheSecretKey()
    {
        StartLua();
        string body = null;
        using (var cloud = new LoopbackHttp(req => { body = Body(req); return (200, Encoding.UTF8.GetBytes("{\"key\":\"k\",\"hash\":\"h\"}")); }))
        {
            // This scope's policy JSON encodes to '+' in standard Base64.
            CloudManager.Ins.InitCloud("ak", "sk", "avatar:~me.png", 3600);
            // The last argument names the BootEvents entry that gets the server's reply;
            // CloudUploading is set before any frame runs, as the next check shows.
            CloudManager.Ins.UpLoad("me.png", new byte[] { 1, 2, 3 }, cloud.Url, "AvatarUploaded");
            Assert.Equal(true, TestWorld.Lua("return BootEvents.CloudUploading ~= nil"));
            Assert.True(RunUntilLua("BootEvents.AvatarUploaded ~= nil"));
        }
        Assert.Equal("{\"key\":\"k\",\"hash\":\"h\"}", TestWorld.Lua("return BootEvents.AvatarUploaded[1]"));
        Assert.EndsWith("me.png", Field(body, "key"));
        Assert.Equal("\u0001\u0002\u0003", Field(body, "file"));
        // The token has three colon-separated parts: access key, signature and encoded policy.
        string[] token = Field(body, "token").Split(':');
        Assert.Equal("ak", token[0]);
        // Recomputes HMAC-SHA1 of the encoded policy under "sk" and compares it in URL-safe
        // Base64, where '+' becomes '-' and '/' becomes '_'.
        byte[] sign = new HMACSHA1(Encoding.UTF8.GetBytes("sk")).ComputeHash(Encoding.UTF8.GetBytes(token[2]));
        Assert.Equal(Convert.ToBase64String(sign).Replace('+', '-').Replace('/', '_'), token[1]);
        // The chosen scope would yield a '+' in standard Base64, so its absence shows the policy
        // also uses the URL-safe alphabet.
        Assert.DoesNotContain('+', token[2]);
        using (JsonDocument policy = JsonDocument.Parse(Convert.FromBase64String(token[2].Replace('-', '+').Replace('_', '/'))))
        {
            Assert.Equal("avatar:~me.png", policy.RootElement.GetProperty("scope").GetString());
            long left = policy.RootElement.GetProperty("deadline").GetInt64() - DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            // The deadline should be the current Unix time plus the 3600 s passed to InitCloud;
            // the 10 s of slack covers the time between signing and this check.
            Assert.InRange(left, 3590, 3600);
        }
    }

    [Fact]
    public void UploadDoesNothingBeforeInitCloudAndAFailedUploadTellsLua()
    {
        StartLua();
        int posts = 0;
        using (var cloud = new LoopbackHttp(req => { posts++; return (500, new byte[0]); }))
        {
            CloudManager.Ins.UpLoadTexture2D("me.jpg", new Texture2D(8, 8), cloud.Url, "AvatarUploaded");
            // Runs 0.3 s of frames so a request, had one been sent, would have arrived; zero posts
            // and no CloudUploading entry show the call was dropped.
            EngineLoop.Run(0.3f);
            Assert.Equal(0, posts);
            Assert.Equal(true, TestWorld.Lua("return BootEvents.CloudUploading == nil"));

            CloudManager.Ins.InitCloud("ak", "sk", "avatars", 3600);
            CloudManager.Ins.UpLoadTexture2D("me.jpg", new Texture2D(8, 8), cloud.Url, "AvatarUploaded");
            // After InitCloud the same call reaches the server, and its 500 reply is reported
            // under PhotoUploadFailed rather than under the named AvatarUploaded entry.
            Assert.True(RunUntilLua("BootEvents.PhotoUploadFailed ~= nil"));
        }
        Assert.Equal(1, posts);
        Assert.Equal("HTTP/1.1 500 Internal Server Error", TestWorld.Lua("return BootEvents.PhotoUploadFailed[1]"));
        Assert.Equal(true, TestWorld.Lua("return BootEvents.AvatarUploaded == nil"));
    }

    [Fact]
    public void GalleryPickSendsTheImageToLuaAFailedPickSaysSoAndEachHandlerGoesWithItsResult()
    {
        StartLua();
        Eventer.Fire("GetImageFromGallery");
        Assert.True(RunUntilLua("BootEvents.ImagePickeSuccess ~= nil"));
        Assert.Equal(64, ((Texture2D)TestWorld.Lua("return BootEvents.ImagePickeSuccess[1]")).width);

        // The flag is cleared again in finally so that later picks succeed even if an assertion
        // here fails.
        Plugins.DeviceImages.AnswerWithError = true;
        try
        {
            Eventer.Fire("GetImageFromCamera");
            Assert.True(RunUntilLua("BootEvents.ImagePickeFailed ~= nil"));
            // Clearing the entry makes the next wait see the cropping failure and not the earlier
            // camera one.
            TestWorld.Lua("BootEvents.ImagePickeFailed = nil");
            Eventer.Fire("GetImageFromCropping");
            Assert.True(RunUntilLua("BootEvents.ImagePickeFailed ~= nil"));
        }
        finally
        {
            Plugins.DeviceImages.AnswerWithError = false;
        }
        // A crop after the failed one reaches Lua once: every event is counted as it is stored.
        TestWorld.Lua("Fired, Stored = {}, BootEvents; BootEvents = setmetatable({}, { __index = Stored, " +
            "__newindex = function(_, k, v) Fired[k] = (Fired[k] or 0) + 1; Stored[k] = v end })");
        // The proxy table itself stays empty, so every assignment passes through __newindex, even
        // for a key already set.
        Eventer.Fire("GetImageFromCropping");
        Assert.True(RunUntilLua("Fired.ImagePickeSuccess ~= nil"));
        // The extra 0.1 s gives a second delivery, if there were one, time to land before the
        // count is checked.
        EngineLoop.Run(0.1f);
        // Lua integers come back as long, hence 1L.
        Assert.Equal(1L, TestWorld.Lua("return Fired.ImagePickeSuccess"));
        TestWorld.Lua("BootEvents = Stored");
        // The handler went with its result: a later pick nobody asked for reaches no one.
        TestWorld.Lua("BootEvents.ImagePickeSuccess = nil");
        // Called directly, with no event fired first, so no handler is waiting for this result.
        AndroidCamera.Instance.GetImageFromGallery();
        EngineLoop.Run(0.2f);
        Assert.Equal(true, TestWorld.Lua("return BootEvents.ImagePickeSuccess == nil"));
    }

    [Fact]
    public void AnalyticsCallsReachTheStandInWithTheirValues()
    {
        TestWorld.Reset();
        var log = new List<string>();
        // Collects every logged text; the asserted lines must match exactly.
        Application.logMessageReceivedThreaded += (text, stack, type) => log.Add(text);
        new GameObject("Analytics", typeof(UMengManager), typeof(UmengManager), typeof(Example));
        // One step lets the new components start before they are called.
        EngineLoop.Step();
        UMengManager.Ins.ProfileSignIn("u1");
        UMengManager.Ins.PayItem(2, 6.0, "gem", 3);
        GUI.Tap("FinishLevel");
        EngineLoop.Step();
        // Pausing and quitting the loop produce the onPause and onKillProcess lines.
        EngineLoop.Pause(true);
        EngineLoop.Quit();
        Assert.Contains("[Umeng] StartWithAppKeyAndChannelId(YOUR_UMENG_APP_KEY, Android Standalone)", log);
        Assert.Contains("[Umeng] ProfileSignIn(u1, HomeSite)", log);
        // PayItem(2, 6.0, "gem", 3) is logged with the amount first and printed as 6, followed by
        // 2, gem, 3 and 2.
        Assert.Contains("[Umeng] Pay(6, 2, gem, 3, 2)", log);
        Assert.Contains("[Umeng] FinishLevel(your level name)", log);
        Assert.Contains("[Umeng] onPause()", log);
        Assert.Contains("[Umeng] onKillProcess()", log);
    }
}
