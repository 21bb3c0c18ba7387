/*
 * Tests the TCP game link against LoopbackGame, a local server that reads and writes frames with
 * TcpManager's own ReadFrame and PackFrame. The tests cover ping ids and server-time sync, frames
 * joined and split across reads, disconnects on a bad length or on missed pings, and a full game
 * reload against a local HTTP version file. The constructor resets TestWorld in development mode,
 * collects the arguments of each NetworkDisconnect event and makes time run ten times faster.
 * Dispose removes that listener and resets the engine loop, and the tests move time forward with
 * EngineLoop.RunUntil and Run.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using game_server;
using LuaInterface;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class NetworkTests : IDisposable
{
    /// <summary>
    /// One hour in milliseconds, the offset that LoopbackGame adds to the server time it reports.
    /// </summary>
    const long HOUR_MS = 3600 * 1000;
    readonly List<object[]> disconnects = new List<object[]>();
    readonly Eventer.Listener onDisconnect;

    public NetworkTests()
    {
        TestWorld.Reset(releaseMode: false);
        onDisconnect = Eventer.Listen("NetworkDisconnect", args => disconnects.Add(args));
        // Scaled time: the ping loop's 4 s waits pass ten times faster.
        Time.timeScale = 10;
    }

    public void Dispose()
    {
        Eventer.Remove(onDisconnect);
        EngineLoop.Reset();
    }

    [Fact]
    public void PingAnswersSetTheServerTickAndAdvanceTheIdAndExitRoomReachesTheServer()
    {
        using (var server = new LoopbackGame(answerPings: true))
        {
            PingComponent ping = PingComponent.Ins;
            string host = GlobeVar.dispatchServer;
            int port = GlobeVar.dispatchPort;
            // Connect() with no arguments is used here, so the dispatch server and port point at
            // the loopback server only for that call and get their old values back right after.
            GlobeVar.dispatchServer = "127.0.0.1";
            GlobeVar.dispatchPort = server.Port;
            TcpManager.Ins.Connect();
            GlobeVar.dispatchServer = host;
            GlobeVar.dispatchPort = port;
            Assert.True(EngineLoop.RunUntil(() => server.PingIds.Count >= 2, 5));
            // The first two pings carry ids 2 and 3, so the id goes up by one after each answered
            // ping.
            Assert.Equal(new[] { 2, 3 }, server.PingIds.Take(2));
            // Because the server reports a clock one hour ahead, the synced tick should run about
            // HOUR_MS ahead of local time, within 5 s either way.
            long ahead = Singleton<TimeManager>.Ins.NowTickInMS - TimeManager.ParseDateTimeToMSTick(DateTime.Now);
            Assert.InRange(ahead, HOUR_MS - 5000, HOUR_MS + 5000);

            bool exited = false;
            TcpManager.Ins.RegisterCallback(GameServerCMD.CMD_EXIT_ROOM_RSP, buff => exited = true);
            // DoExitGame sends an exit-room request, and LoopbackGame answers with an empty
            // exit-room response, which fires the callback registered above.
            ping.DoExitGame();
            Assert.True(EngineLoop.RunUntil(() => exited, 5));
            Assert.Contains(GameServerCMD.CMD_EXIT_ROOM_REQ, server.Commands);
        }
    }

    [Fact]
    public void FramesAreJoinedAcrossReadsSplitWithinOneAndABadLengthEndsTheLink()
    {
        using (var server = new LoopbackGame(answerPings: false))
        {
            var ids = new List<int>();
            TcpManager.Ins.RegisterCallback(GameServerCMD.CMD_PING_RSP, buff => ids.Add(CmdBase.ProtoBufDeserialize<game_server_ping_rsp>(buff).ping_id));
            TcpManager.Ins.Connect("127.0.0.1", server.Port);
            Assert.True(EngineLoop.RunUntil(() => TcpManager.Ins.IsWorkState(), 5));

            byte[] first = LoopbackGame.PingRsp(1);
            // Only the first six bytes of a frame arrive, so no callback fires until the rest is
            // written.
            server.Write(first.Take(6).ToArray());
            EngineLoop.Run(0.2f);
            Assert.Empty(ids);
            server.Write(first.Skip(6).ToArray());
            // Two whole frames sent in one write are split apart, which gives ids 1, 2 and 3 in
            // order.
            server.Write(LoopbackGame.PingRsp(2).Concat(LoopbackGame.PingRsp(3)).ToArray());
            Assert.True(EngineLoop.RunUntil(() => ids.Count == 3, 5));
            Assert.Equal(new[] { 1, 2, 3 }, ids);

            // These four bytes give a bad frame length, which ends the link with
            // SOCKET_BAD_PACKAGE as the first disconnect argument and takes TcpManager out of its
            // work state.
            server.Write(new byte[] { 0, 0, 0, 3 });
            Assert.True(EngineLoop.RunUntil(() => disconnects.Count > 0, 5));
            Assert.Equal(Const.SOCKET_BAD_PACKAGE, disconnects[0][0]);
            Assert.False(TcpManager.Ins.IsWorkState());
        }
    }

    [Fact]
    public void TheThirdMissedPingDisconnectsAndNetworkDisconnectStopsTheLoop()
    {
        using (var server = new LoopbackGame(answerPings: false))
        {
            int misses = 0;
            // Counts the log lines written for each missed ping.
            Application.logMessageReceivedThreaded += (text, stack, type) => { if (text.StartsWith("Ping NoRecv")) misses++; };
            PingComponent ping = PingComponent.Ins;
            TcpManager.Ins.Connect("127.0.0.1", server.Port);
            Assert.True(EngineLoop.RunUntil(() => disconnects.Count > 0, 5));
            Assert.Equal(PingComponent.PING_FAIL_COUNT, misses);
            // With no answers the id never advances, so every ping repeats 2, and the disconnect
            // arguments are 0 and the failure text.
            Assert.Equal(new[] { 2, 2, 2 }, server.PingIds);
            Assert.Equal(new object[] { 0, "PingComponent Failed" }, disconnects[0]);
            // One more second after the disconnect adds no misses and no second disconnect, so the
            // ping loop has stopped.
            EngineLoop.Run(1f);
            Assert.Equal(PingComponent.PING_FAIL_COUNT, misses);
            Assert.Single(disconnects);
        }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void GameReloadUnloadsTheGameAndRunsLuaAgain(bool releaseMode)
    {
        TestWorld.Reset(releaseMode);
        using (var cdn = new LoopbackHttp(req => (200, Encoding.UTF8.GetBytes("<version current=\"1.0.0.0\" />"))))
        {
            BootScene.Create();
            GlobeVar.setCdnUrl(cdn.Url + "version.xml");
            Assert.True(TestWorld.RunUntilLua());
            // An extra additive scene and a Dialog child under each of the two panels give the
            // reload something visible to remove.
            SceneManager.LoadScene("Room", LoadSceneMode.Additive);
            GameObject[] panels = { GameObject.Find("ROOT_PANEL"), GameObject.Find("UPPER_PANEL") };
            foreach (GameObject panel in panels) new GameObject("Dialog").transform.SetParent(panel.transform);
            var shutdowns = new List<string>();
            // Shutdown is watched on both sides: a C# listener, plus a metatable on BootEvents
            // that calls back when Lua first stores a GameShutdown entry.
            var listener = Eventer.Listen("GameShutdown", args => shutdowns.Add("C#"));
            ((LuaFunction)TestWorld.Lua("return function(cb) setmetatable(BootEvents, { __newindex = function(t, k, v) if k == 'GameShutdown' then cb() end rawset(t, k, v) end }) end"))
                .Call(new Action(() => shutdowns.Add("Lua")));
            // A global set now should be gone after the reload, which shows the Lua state was
            // replaced.
            TestWorld.Lua("ReloginMark = 1");

            Eventer.Fire("GameReload");
            EngineLoop.Step();
            Eventer.Remove(listener);
            // One step after GameReload, C# has heard GameShutdown before Lua, and Boot.lua can no
            // longer be read from the VFS.
            Assert.Equal(new[] { "C#", "Lua" }, shutdowns);
            Assert.Null(VFSManager.Ins.ReadBytes("LuaScript/Boot.lua"));
            Assert.Null(TestWorld.Lua("return ReloginMark"));
            Assert.True(TestWorld.RunUntilLua());
            // After Lua starts again, only one scene is left, and both panels have no children.
            Assert.Equal(1, SceneManager.sceneCount);
            Assert.All(panels, panel => Assert.Equal(0, panel.transform.childCount));
        }
    }

    /// <summary>
    /// The game server's side of one link on 127.0.0.1: records what the game sends, answers
    /// pings (when asked to) with the ping id and a clock an hour ahead, and exit room.
    /// </summary>
    sealed class LoopbackGame : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS pick a free port, which the Port property reads back.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly Task<TcpClient> accepted;
        public readonly ConcurrentQueue<int> PingIds = new ConcurrentQueue<int>();
        public readonly ConcurrentQueue<GameServerCMD> Commands = new ConcurrentQueue<GameServerCMD>();
        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public LoopbackGame(bool answerPings)
        {
            listener.Start();
            // Accepts a single client, and every later read or write waits on this task's result.
            accepted = listener.AcceptTcpClientAsync();
            Task.Run(() =>
            {
                GameServerCMD cmd;
                byte[] body;
                // The read loop runs on a pool thread and stops at the first non-zero result from
                // ReadFrame. The queues are concurrent because the test thread reads them while
                // this loop adds to them.
                while (TcpManager.ReadFrame(accepted.Result.GetStream(), out cmd, out body) == 0)
                {
                    Commands.Enqueue(cmd);
                    if (cmd == GameServerCMD.CMD_PING_REQ)
                    {
                        int id = CmdBase.ProtoBufDeserialize<game_server_ping_req>(body).ping_id;
                        PingIds.Enqueue(id);
                        if (answerPings) Write(PingRsp(id));
                    }
                    else if (cmd == GameServerCMD.CMD_EXIT_ROOM_REQ)
                    {
                        // An exit-room request gets a response with an empty body.
                        Write(TcpManager.PackFrame(GameServerCMD.CMD_EXIT_ROOM_RSP, new byte[0]));
                    }
                }
            });
        }

        public static byte[] PingRsp(int id)
        {
            // The server time is the current UTC Unix time in milliseconds plus one hour.
            var rsp = new game_server_ping_rsp { ping_id = id, server_time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + HOUR_MS };
            return TcpManager.PackFrame(GameServerCMD.CMD_PING_RSP, CmdBase.ProtoBufSerialize(rsp));
        }

        public void Write(byte[] bytes)
        {
            accepted.Result.GetStream().Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            listener.Stop();
            // Stopping the listener ends the wait for a client. The client is closed only if one
            // was accepted, since reading Result otherwise would wait or throw.
            if (accepted.IsCompletedSuccessfully) accepted.Result.Close();
        }
    }
}
