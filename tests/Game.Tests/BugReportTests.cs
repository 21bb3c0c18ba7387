using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

public class BugReportTests
{
    /// <summary>
    /// Subclasses BugReport only to reach parseLogStr and join its three fields with '|'.
    /// </summary>
    class ParseProbe : BugReport
    {
        public string Parse(string str)
        {
            ReportData data = parseLogStr(str);
            return data.version + "|" + data.deviceinfo + "|" + data.log;
        }
    }

    static string LogFile { get { return Path.Combine(DirDefine.DOCUMENT_DIR, "_board_log.log"); } }

    /// <summary>
    /// A fresh launch with BugReport alone; its frame counter is static, so it starts again as in
    /// a new process.
    /// </summary>
    static void Launch()
    {
        // The counter is static, so without this reset a launch would go on numbering frames from
        // an earlier test. The header test expects the first frame logged after Launch to be Frame
        // 1.
        typeof(BugReport).GetField("frameCount", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, -1L);
        new GameObject("BugReport", typeof(BugReport));
        EngineLoop.Step();
    }

    /// <summary>
    /// The text fields of the multipart form, unescaped as the game escapes them.
    /// </summary>
    static Dictionary<string, string> Form(HttpListenerRequest req)
    {
        string body = new StreamReader(req.InputStream).ReadToEnd();
        var fields = new Dictionary<string, string>();
        // Each field is a name line, any header lines, a blank line, then one value line. This
        // only works because the game escapes values so they hold no CR or LF.
        foreach (Match m in Regex.Matches(body, "name=\"(\\w+)\"\r\n(?:[^\r\n]+\r\n)*\r\n([^\r\n]*)\r\n"))
        {
            fields[m.Groups[1].Value] = WWW.UnEscapeURL(m.Groups[2].Value);
        }
        return fields;
    }

    static string ReadShared(string path)
    {
        // ReadWrite sharing is needed because BugReport may still hold the log file open for
        // writing.
        using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
            return new StreamReader(fs).ReadToEnd();
        }
    }

    /// <summary>
    /// Runs a launch against a loopback upload server; check gets the uploads received so far.
    /// </summary>
    static void WithUploads(Action<ConcurrentQueue<Dictionary<string, string>>> check)
    {
        string url = GlobeVar.bugReportUrl;
        var uploads = new ConcurrentQueue<Dictionary<string, string>>();
        using (var http = new LoopbackHttp(req => { uploads.Enqueue(Form(req)); return (200, new byte[0]); }))
        {
            GlobeVar.bugReportUrl = http.Url + "upload";
            // Restored in finally so a failed check does not leave later tests posting to a closed
            // server.
            try { check(uploads); }
            finally { GlobeVar.bugReportUrl = url; }
        }
    }

    [Fact]
    public void UploadsLastSessionAtStartAndOnGameShutdownSendingConnectAndLoginValuesOnce()
    {
        TestWorld.Reset();
        // Saved log layout is version`deviceinfo`content, with the content in the per-frame format
        // the game writes.
        File.WriteAllText(LogFile, "Time=t,Bin=1.0.0.0,Local=1.0.0.0`dev=phone;`[01/02 03:04:05] Frame 3\n\t(E)old error\n");
        WithUploads(uploads =>
        {
            Launch();
            Assert.True(EngineLoop.RunUntil(() => uploads.Count == 1, 10));
            Dictionary<string, string> last = uploads.Last();
            Assert.Equal("Time=t,Bin=1.0.0.0,Local=1.0.0.0", last["version"]);
            Assert.Equal("dev=phone;", last["deviceinfo"]);
            Assert.Equal("[01/02 03:04:05] Frame 3\n\t(E)old error\n", last["content"]);
            Assert.Equal("1", last["platform"]);
            // No connect or login event has fired yet, so these fields are sent empty.
            Assert.Equal("", last["server_addr"] + last["player_id"] + last["game_genres"]);
            Assert.False(File.Exists(LogFile));

            Eventer.Fire("BUGREPORT_CONNECT", "127.0.0.1:9000");
            Eventer.Fire("BUGREPORT_LOGIN", "42");
            Debug.LogError("lost connection");
            EngineLoop.Step();
            // A logged error recreates the file on the next frame.
            Assert.True(File.Exists(LogFile));
            Eventer.Fire("GameShutdown");
            // GameShutdown removes the file at once. The upload it starts arrives later, hence the
            // wait.
            Assert.False(File.Exists(LogFile));
            Assert.True(EngineLoop.RunUntil(() => uploads.Count == 2, 10));
            last = uploads.Last();
            Assert.StartsWith("Time=", last["version"]);
            Assert.StartsWith("dev=", last["deviceinfo"]);
            Assert.EndsWith("\t(E)lost connection\n", last["content"]);
            Assert.Equal("127.0.0.1:9000", last["server_addr"]);
            Assert.Equal("42", last["player_id"]);
            Assert.Equal(GameManager.CUR_GAME_TYPE.ToString(), last["game_genres"]);

            Debug.LogWarning("again");
            EngineLoop.Step();
            Eventer.Fire("GameShutdown");
            Assert.True(EngineLoop.RunUntil(() => uploads.Count == 3, 10));
            last = uploads.Last();
            Assert.EndsWith("\t(W)again\n", last["content"]);
            // Connect and login values are sent with one upload only. The next shutdown sends them
            // empty.
            Assert.Equal("", last["server_addr"] + last["player_id"] + last["game_genres"]);
        });
    }

    [Theory]
    [InlineData(NetworkReachability.ReachableViaCarrierDataNetwork, 1000)]
    [InlineData(NetworkReachability.ReachableViaLocalAreaNetwork, 4000)]
    public void SendsOnlyBugMaxLengthBytesFourTimesThatOnALan(NetworkReachability link, int sent)
    {
        int max = GlobeVar.bugMaxLen;
        TestWorld.Reset();
        Application.internetReachability = link;
        GlobeVar.bugMaxLen = 1000;
        // The cut counts the whole file, header included. With bugMaxLen 1000, the 4 header
        // characters "v`d`" leave 996 content characters. On a LAN the limit is 4000, leaving
        // 3996.
        File.WriteAllText(LogFile, "v`d`" + new string('x', 10000));
        try
        {
            WithUploads(uploads =>
            {
                Launch();
                Assert.True(EngineLoop.RunUntil(() => uploads.Count == 1, 10));
                Assert.Equal(new string('x', sent - 4), uploads.Last()["content"]);
                Assert.False(File.Exists(LogFile));
            });
        }
        finally
        {
            GlobeVar.bugMaxLen = max;
        }
    }

    [Theory]
    [InlineData("v`d`a`b`", "v|d|ab")]
    [InlineData("v``d`a", "v|d|a")]
    [InlineData("v", "v||")]
    [InlineData("", "||")]
    public void ParseLogStrTakesVersionAndDeviceThenJoinsTheRestWithoutSeparators(string str, string parsed)
    {
        EngineLoop.Reset();
        Assert.Equal(parsed, new GameObject("probe").AddComponent<ParseProbe>().Parse(str));
    }

    [Fact]
    public void WritesHeaderDeviceAndOneTimeLinePerFrameOfNonPlainMessagesFromAnyThread()
    {
        TestWorld.Reset();
        Launch();
        Assert.False(File.Exists(LogFile));
        Debug.LogWarning("w1");
        // Plain Log messages are not written; only W, E, A and X appear below.
        Debug.Log("plain");
        Debug.LogError("e1");
        Debug.Assert(false, "a1");
        Debug.LogException(new InvalidOperationException("x1"));
        EngineLoop.Step();
        // A message from another thread is written under the next frame's time line.
        var worker = new Thread(() => Debug.LogWarning("from a worker"));
        worker.Start();
        worker.Join();
        EngineLoop.Step();
        // The file starts with a BOM, which is trimmed before splitting.
        string[] segs = ReadShared(LogFile).TrimStart('\uFEFF').Split('`');
        Assert.Equal(3, segs.Length);
        // A fresh world has no version files, so both versions read 0.0.0.0.
        Assert.Matches("^Time=[-0-9: ]+,Bin=0.0.0.0,Local=0.0.0.0$", segs[0]);
        Assert.Matches("^dev=.+;uid=.+;os=.+;mem=\\d+;$", segs[1]);
        Assert.Matches("^\\[\\d\\d/\\d\\d \\d\\d:\\d\\d:\\d\\d\\] Frame 1\n\t\\(W\\)w1\n\t\\(E\\)e1\n\t\\(A\\)a1\n\t\\(X\\)InvalidOperationException: x1\n"
            + "\\[\\d\\d/\\d\\d \\d\\d:\\d\\d:\\d\\d\\] Frame 2\n\t\\(W\\)from a worker\n$", segs[2]);
    }
}
