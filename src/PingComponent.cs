/*
 * Keeps the TCP connection checked by sending a ping every four seconds while connected, and
 * disconnects after PING_FAIL_COUNT consecutive unanswered pings. Start registers a response
 * handler that updates the server tick and the last answered id. It also adds listeners that
 * restart the ping loop on connect and stop it on disconnect. It also sends the exit-room request
 * and exposes a read-and-clear ping value.
 */
using System.Collections;
using UnityEngine;
using game_server;

public class PingComponent : MonoBehaviourSingleton<PingComponent>
{
    protected int pingId = 1;
    /// <summary>
    /// Both ids start at 1, so the first loop pass counts as answered and sends ping 2.
    /// </summary>
    protected int recvPingId = 1;
    public static int PING_FAIL_COUNT = 3;

    protected int failedCount = 0;

    /// <summary>
    /// A second instance logs an error but still takes over the singleton reference.
    /// </summary>
    private PingComponent():base()
    {
        if (MonoBehaviourSingleton<PingComponent>.instance != null)
        {
            Log.Error("PingComponent Recreate!!");
        }
        MonoBehaviourSingleton<PingComponent>.instance = this;
    }

    protected static int _lastPingValue = 0;
    /// <summary>
    /// The read resets the value, so two reads in a row give the stored value and then 0.
    /// </summary>
    public static int PickPingValueAndClear
    {
        get
        {
            int ret = _lastPingValue;
            _lastPingValue = 0;
            return ret;
        }
    }

    void Start()
    {
        MonoBehaviourSingleton<TcpManager>.Ins.RegisterCallback(game_server.GameServerCMD.CMD_PING_RSP, delegate (byte[] buff)
        {
            game_server.game_server_ping_rsp rsp = CmdBase.ProtoBufDeserialize<game_server.game_server_ping_rsp>(buff);
            Singleton<TimeManager>.Ins.UpdateServerTick(rsp.server_time);
            // Only the latest answered id is kept; an older reply would move recvPingId backwards.
            recvPingId = rsp.ping_id;
        });
        scope.Listen("NetworkConnect", delegate(object[] args)
        {
            // Stopping by name only affects coroutines started by name, so both calls must keep
            // the string form.
            StopCoroutine("UpdatePing");
            failedCount = 0;
            StartCoroutine("UpdatePing");
        });
        scope.Listen("NetworkDisconnect", delegate(object[] args)
        {
            StopCoroutine("UpdatePing");
            failedCount = 0;
        });
    }

    IEnumerator UpdatePing()
    {
        while(true)
        {
            bool noDisconnect = true;
            if (pingId == recvPingId)
            {
                pingId += 1;
                failedCount = 0;
            }
            else
            {
                // The same id is resent, so a late reply to it still counts.
                Log.Error("Ping NoRecv:req:{0}, rsp:{1}", pingId, recvPingId);
                ++failedCount;
                // Example: with replies to ping 2 missing, ticks one and two resend it, and tick
                // three reaches 3 and disconnects.
                if (failedCount >= PING_FAIL_COUNT)
                {
                    MonoBehaviourSingleton<TcpManager>.Ins.Disconnect("PingComponent Failed");
                    // The loop keeps running every four seconds, and calls Disconnect again on
                    // each tick, until the coroutine is stopped.
                    noDisconnect = false;
                }
            }
            if(noDisconnect)
            {
                DoPing(pingId);
            }
            // WaitForSeconds uses scaled time, so a zero time scale pauses pinging.
            yield return new WaitForSeconds(4f);
        }
    }

    void OnApplicationQuit()
    {
        if (MonoBehaviourSingleton<TcpManager>.Ins.IsWorkState())
        {
        }
    }

    public void DoExitGame()
    {
        game_server.exit_room_req req = new game_server.exit_room_req();
        byte[] buff = CmdBase.ProtoBufSerialize<game_server.exit_room_req>(req);
        MonoBehaviourSingleton<TcpManager>.Ins.SendData(GameServerCMD.CMD_EXIT_ROOM_REQ, buff);
    }

    public void DoPing(int pingId)
    {
        game_server.game_server_ping_req req = new game_server.game_server_ping_req();
        req.ping_id = pingId;
        byte[] buff = CmdBase.ProtoBufSerialize<game_server.game_server_ping_req>(req);
        MonoBehaviourSingleton<TcpManager>.Ins.SendData(GameServerCMD.CMD_PING_REQ, buff);
    }

    protected override void OnDestroyEx()
    {
        // Clears the singleton so that a later instance does not log the recreate error.
        MonoBehaviourSingleton<PingComponent>.instance = null;
    }
}
