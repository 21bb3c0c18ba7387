using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Puts the engine stand-in and the game's process-wide state back to a fresh launch, with the
/// persistent data under a new temporary folder.
/// </summary>
public static class TestWorld
{
    public static string Reset(bool releaseMode = true)
    {
        EngineLoop.Reset();
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Application.persistentDataPath = dir;
        typeof(DirDefine).GetField("IsDirDefineInit", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        DirDefine.InitDirDefine();
        foreach (Type type in new[] { typeof(LuaManager), typeof(VFSManager), typeof(TimeManager) })
        {
            typeof(Singleton<>).MakeGenericType(type).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
        BuildSetting.ReleaseMode = releaseMode;
        GlobeVar.localVersion = new VersionData(100, 0, 0, 0);
        GlobeVar.binaryVersion = new VersionData(0, 0, 0, 0);
        GlobeVar.serverVersion = new VersionData(0, 0, 0, 0);
        return dir;
    }

    /// <summary>
    /// Steps frames until Lua's UpdateLua has run, as the game reaches it after boot.
    /// </summary>
    public static bool RunUntilLua(float timeoutSeconds = 20)
    {
        return EngineLoop.RunUntil(() => LuaManager.Ins.IsLuaStarted() && Lua("return BootTicks") is long n && n > 0, timeoutSeconds);
    }

    /// <summary>
    /// The version a string reads as; the string must be a valid version.
    /// </summary>
    public static VersionData Version(string text)
    {
        VersionData v = new VersionData(0, 0, 0, 0);
        Xunit.Assert.True(v.Load(text), text);
        return v;
    }

    public static object Lua(string chunk)
    {
        object[] rets = LuaManager.Ins.DoString(chunk);
        return rets != null && rets.Length > 0 ? rets[0] : null;
    }
}

/// <summary>
/// An HTTP server on 127.0.0.1 and a free port, answering each request with the handler's result.
/// </summary>
public sealed class LoopbackHttp : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    public string Url { get; private set; }

    public LoopbackHttp(Func<HttpListenerRequest, (int status, byte[] body)> handler)
    {
        for (int port = 20000 + new Random().Next(20000); ; port++)
        {
            try
            {
                listener.Prefixes.Clear();
                listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
                listener.Start();
                Url = string.Format("http://127.0.0.1:{0}/", port);
                break;
            }
            catch (HttpListenerException) { }
        }
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                var (status, body) = handler(ctx.Request);
                ctx.Response.StatusCode = status;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        });
    }

    public void Dispose()
    {
        listener.Close();
    }
}
