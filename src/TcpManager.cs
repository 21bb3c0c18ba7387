using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using game_server;
using UnityEngine;

/// <summary>
/// The link to the game server. Frame layout, both ways: int32 big-endian total length of the
/// frame (these 4 bytes included), int32 big-endian GameServerCMD, then the protobuf body.
/// A reader thread queues what arrives; IncomingProtosCallback (GameManager, each frame) and Update
/// hand it out on the main thread in arrival order: "NetworkConnect" once connected, each frame to
/// the callback registered for its command, and "NetworkDisconnect" (args: error code from Const,
/// 0 when Disconnect was asked, and the reason) once per link, whichever side ends it.
/// </summary>
public class TcpManager : MonoBehaviourSingleton<TcpManager>
{
    public delegate void ProtoCallback(byte[] buff);

    public const int HEAD_SIZE = 8;
    public const int MAX_FRAME_SIZE = 4 * 1024 * 1024;
    const int CONNECT_TIMEOUT_MS = 10000;

    class Link
    {
        public TcpClient client = new TcpClient();
        public NetworkStream stream;
        public int closed;
    }

    class Incoming
    {
        public Link link;
        public SocketTaskState state = SocketTaskState.STS_WORKING;
        public GameServerCMD cmd;
        public byte[] body;
        public int error;
        public string reason;
    }

    Link link;
    volatile SocketTaskState state = SocketTaskState.STS_IDLE;
    ConcurrentQueue<Incoming> incoming = new ConcurrentQueue<Incoming>();
    Dictionary<GameServerCMD, ProtoCallback> callbacks = new Dictionary<GameServerCMD, ProtoCallback>();

    public bool IsWorkState()
    {
        return state == SocketTaskState.STS_WORKING;
    }

    /// <summary>
    /// One callback per command: registering again replaces it.
    /// </summary>
    public void RegisterCallback(GameServerCMD cmd, ProtoCallback callback)
    {
        callbacks[cmd] = callback;
    }

    public void Connect()
    {
        Connect(GlobeVar.dispatchServer, GlobeVar.dispatchPort);
    }

    /// <summary>
    /// Ends any current link first; the connect itself runs on the reader thread.
    /// </summary>
    public void Connect(string host, int port)
    {
        if (link != null) Disconnect("Reconnect");
        Link newLink = new Link();
        link = newLink;
        state = SocketTaskState.STS_CONNECTING;
        Thread reader = new Thread(() => ReadLoop(newLink, host, port));
        reader.IsBackground = true;
        reader.Name = "TcpManager";
        reader.Start();
    }

    public bool SendData(GameServerCMD cmd, byte[] buff)
    {
        Link current = link;
        if (current == null || current.stream == null || current.closed != 0 || buff == null)
        {
            Log.Error("TcpManager.SendData {0} dropped, state={1}", cmd, state);
            return false;
        }
        try
        {
            byte[] frame = PackFrame(cmd, buff);
            current.stream.Write(frame, 0, frame.Length);
            return true;
        }
        catch (Exception e)
        {
            Close(current, Const.SOCKET_SEND_EXCEPTION, e.Message);
            return false;
        }
    }

    public void Disconnect(string reason)
    {
        if (link != null) Close(link, 0, reason);
    }

    public void IncomingProtosCallback()
    {
        Incoming item;
        while (incoming.TryDequeue(out item))
        {
            if (item.state == SocketTaskState.STS_CONNECT_SUCCESS)
            {
                if (item.link != link || item.link.closed != 0) continue;
                state = SocketTaskState.STS_WORKING;
                Eventer.Fire("NetworkConnect");
            }
            else if (item.state == SocketTaskState.STS_DISCONNECT)
            {
                if (item.link == link)
                {
                    link = null;
                    state = SocketTaskState.STS_DISCONNECT;
                }
                Log.Warning("TcpManager disconnect: code={0}, reason={1}", item.error, item.reason);
                Eventer.Fire("NetworkDisconnect", item.error, item.reason);
            }
            else
            {
                ProtoCallback callback;
                if (callbacks.TryGetValue(item.cmd, out callback) && callback != null)
                    callback(item.body);
                else
                    Log.Warning("TcpManager: no callback for {0}", item.cmd);
            }
        }
    }

    void Update()
    {
        IncomingProtosCallback();
    }

    protected override void OnDestroyEx()
    {
        Disconnect("TcpManager destroyed");
    }

    public static byte[] PackFrame(GameServerCMD cmd, byte[] body)
    {
        byte[] frame = new byte[HEAD_SIZE + body.Length];
        BinaryPrimitives.WriteInt32BigEndian(frame, frame.Length);
        BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(4), (int)cmd);
        Buffer.BlockCopy(body, 0, frame, HEAD_SIZE, body.Length);
        return frame;
    }

    /// <summary>
    /// Reads one whole frame however the bytes arrive. Returns 0 with cmd and body set, or the
    /// Const.SOCKET_* error: SOCKET_RECV_SIZE_NOT_MATCH when the stream ends (cleanly or mid-frame),
    /// SOCKET_BAD_PACKAGE for a length outside HEAD_SIZE..MAX_FRAME_SIZE.
    /// </summary>
    public static int ReadFrame(Stream stream, out GameServerCMD cmd, out byte[] body)
    {
        cmd = 0;
        body = null;
        byte[] head = new byte[4];
        if (stream.ReadAtLeast(head, 4, false) < 4) return Const.SOCKET_RECV_SIZE_NOT_MATCH;
        int length = BinaryPrimitives.ReadInt32BigEndian(head);
        if (length < HEAD_SIZE || length > MAX_FRAME_SIZE) return Const.SOCKET_BAD_PACKAGE;
        byte[] rest = new byte[length - 4];
        if (stream.ReadAtLeast(rest, rest.Length, false) < rest.Length) return Const.SOCKET_RECV_SIZE_NOT_MATCH;
        cmd = (GameServerCMD)BinaryPrimitives.ReadInt32BigEndian(rest);
        body = new byte[length - HEAD_SIZE];
        Buffer.BlockCopy(rest, 4, body, 0, body.Length);
        return 0;
    }

    void ReadLoop(Link current, string host, int port)
    {
        try
        {
            if (!current.client.ConnectAsync(host, port).Wait(CONNECT_TIMEOUT_MS))
            {
                Close(current, Const.SOCKET_RECV_TIMEOUT, "connect timeout " + host + ":" + port);
                return;
            }
            current.stream = current.client.GetStream();
        }
        catch (Exception e)
        {
            Close(current, Const.SOCKET_READ_POOL_SELECTERROR, "connect " + host + ":" + port + " " + e.GetBaseException().Message);
            return;
        }
        if (current.closed != 0) return;
        state = SocketTaskState.STS_CONNECT_SUCCESS;
        incoming.Enqueue(new Incoming { link = current, state = SocketTaskState.STS_CONNECT_SUCCESS });
        try
        {
            while (current.closed == 0)
            {
                GameServerCMD cmd;
                byte[] body;
                int error = ReadFrame(current.stream, out cmd, out body);
                if (error != 0)
                {
                    Close(current, error, error == Const.SOCKET_BAD_PACKAGE ? "bad frame length" : "closed by server");
                    return;
                }
                incoming.Enqueue(new Incoming { link = current, cmd = cmd, body = body });
            }
        }
        catch (Exception e)
        {
            Close(current, Const.SOCKET_RECV_EXCEPTION, e.Message);
        }
    }

    /// <summary>
    /// Closes the socket and queues the link's one NetworkDisconnect; later calls do nothing.
    /// </summary>
    void Close(Link current, int error, string reason)
    {
        if (Interlocked.Exchange(ref current.closed, 1) != 0) return;
        current.client.Close();
        incoming.Enqueue(new Incoming { link = current, state = SocketTaskState.STS_DISCONNECT, error = error, reason = reason });
    }
}
