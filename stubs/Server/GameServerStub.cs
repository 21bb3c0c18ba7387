// Stand-in for the game server (TCP on 127.0.0.1, GlobeVar.dispatchPort): reads the game's frames
// as TcpManager writes them, answers CMD_PING_REQ with CMD_PING_RSP (the ping id back and its clock
// in milliseconds since 1970, as TimeManager.UpdateServerTick takes it) and CMD_EXIT_ROOM_REQ with
// CMD_EXIT_ROOM_RSP. Arguments: --game-port N (default 18888), --game-ping off (leave pings
// unanswered, so the game's ping loop gives up and disconnects).
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using game_server;

/// <summary>
/// Listens on loopback and gives each accepted connection its own task. Each task reads frames
/// until ReadFrame returns nonzero or an IOException ends the connection. answerPings is set once
/// in Start and shared by all connections.
/// </summary>
public static class GameServerStub
{
    static bool answerPings = true;

    public static void Start(string[] args)
    {
        int port = 18888;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--game-port") port = int.Parse(args[i + 1]);
            else if (args[i] == "--game-ping") answerPings = args[i + 1] != "off";
        }
        var listener = new TcpListener(IPAddress.Loopback, port);
        // If the port is taken, the game has no server, but the rest of the stub server still
        // starts.
        try { listener.Start(); }
        catch (SocketException e)
        {
            Console.WriteLine("Game server: 127.0.0.1:{0} not started ({1})", port, e.Message);
            return;
        }
        Console.WriteLine("Game server: 127.0.0.1:{0}, pings {1}", port, answerPings ? "answered" : "unanswered");
        Task.Run(async () =>
        {
            while (true)
            {
                TcpClient client = await listener.AcceptTcpClientAsync();
                _ = Task.Run(() => Serve(client));
            }
        });
    }

    static void Serve(TcpClient client)
    {
        string peer = client.Client.RemoteEndPoint.ToString();
        Console.WriteLine("Game: {0} connected", peer);
        NetworkStream stream = client.GetStream();
        GameServerCMD cmd;
        byte[] body;
        int error;
        try
        {
            while ((error = TcpManager.ReadFrame(stream, out cmd, out body)) == 0)
            {
                if (cmd == GameServerCMD.CMD_PING_REQ)
                {
                    var req = CmdBase.ProtoBufDeserialize<game_server_ping_req>(body);
                    var rsp = new game_server_ping_rsp { ping_id = req.ping_id, server_time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };
                    Console.WriteLine("Game: ping {0}{1}", req.ping_id, answerPings ? " -> server_time " + rsp.server_time : " (not answered)");
                    if (answerPings) Send(stream, GameServerCMD.CMD_PING_RSP, CmdBase.ProtoBufSerialize(rsp));
                }
                else if (cmd == GameServerCMD.CMD_EXIT_ROOM_REQ)
                {
                    Console.WriteLine("Game: exit room");
                    Send(stream, GameServerCMD.CMD_EXIT_ROOM_RSP, new byte[0]);
                }
                else
                {
                    Console.WriteLine("Game: {0} ({1} bytes) not handled", cmd, body.Length);
                }
            }
            Console.WriteLine("Game: {0} closed (code {1})", peer, error);
        }
        catch (System.IO.IOException e)
        {
            Console.WriteLine("Game: {0} closed ({1})", peer, e.Message);
        }
        client.Close();
    }

    static void Send(NetworkStream stream, GameServerCMD cmd, byte[] body)
    {
        byte[] frame = TcpManager.PackFrame(cmd, body);
        stream.Write(frame, 0, frame.Length);
    }
}
