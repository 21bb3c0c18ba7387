/*
 * Tests VoiceManager over the two voice SDKs it wraps, Agora and Zego, and checks the results on
 * the Lua side. Start clears both SDKs' static state and VoiceManager's private statics, then
 * boots until Lua runs. LuaEvent waits for the BootEvents entry that a callback writes. The Zego
 * test attaches CallLog, a DispatchProxy that records each room callback as one line so their
 * order can be compared. The parser and record-buffer tests drive the Zego types directly without
 * booting the game.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using agora_gaming_rtc;
using com.zego.avroom.unity3dproxy;
using IM.Zego.AVRoom;
using IM.Zego.AVRoom.Utils;
using UnityEngine;
using Xunit;

public class VoiceTests
{
    // A fresh boot with Lua running, both voice SDKs forgotten and VoiceManager not yet initialized.
    static VoiceManager Start()
    {
        IRtcEngineForGaming.ResetAll();
        AVRoomProxy.ResetAll();
        // Nulling these statics makes VoiceManager initialise again, as on a fresh start.
        foreach (var name in new[] { "mInitialized", "mRtcEngine" })
            typeof(VoiceManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        TestWorld.Reset(false);
        BootScene.Create();
        Assert.True(TestWorld.RunUntilLua());
        return VoiceManager.Ins;
    }

    static object LuaEvent(string name, int arg)
    {
        // Callbacks reach Lua through the engine loop, so this polls up to 5 until the table
        // exists; the event name serves as the assert message.
        Assert.True(EngineLoop.RunUntil(() => TestWorld.Lua("return BootEvents." + name) != null, 5), name);
        return TestWorld.Lua(string.Format("return BootEvents.{0}[{1}]", name, arg));
    }

    static List<string> Logs(LogType type)
    {
        var logs = new List<string>();
        // The list collects only messages of the given type logged after this call.
        Application.logMessageReceived += (text, stack, t) => { if (t == type) logs.Add(text); };
        return logs;
    }

    [Fact]
    public void AgoraJoinsReportsVolumesAndLeaves()
    {
        VoiceManager voice = Start();
        List<string> errors = Logs(LogType.Error);
        Assert.True(voice.InitAgoraVoice("app"));
        // An empty channel name is refused with a logged error instead of joining.
        voice.JoinChannel("", null, "", 7);
        Assert.Contains("频道名字不能为空-", errors);

        voice.JoinChannel("hall", "key", "", 7);
        // The uid 7 given to JoinChannel comes back as the first event value, as a Lua integer
        // (long).
        Assert.Equal(7L, LuaEvent("OnJoinChannelSuccess", 1));
        Assert.Equal("hall", TestWorld.Lua("return BootEvents.OnJoinChannelSuccess[2]"));

        voice.EnableAudioVolumeIndication(100, 3);
        voice.AdjustPlaybackSignalVolume(50);
        // Once indications are enabled, a simulated remote speaker must raise OnVolumeIndication.
        IRtcEngineForGaming.getEngine(null).SimulateRemoteUser(42, 200, false);
        Assert.Equal(2L, LuaEvent("OnVolumeIndication", 2));
        Assert.Equal(100L, LuaEvent("OnVolumeIndication", 3));

        voice.LeaveChannel();
        Assert.True(EngineLoop.RunUntil(() => TestWorld.Lua("return BootEvents.OnLeaveChannel") != null, 5));
    }

    [Fact]
    public void ZegoEntersRoomAndReportsARemoteTalker()
    {
        VoiceManager voice = Start();
        Assert.True(voice.InitZegoVoice(1, Convert.ToBase64String(new byte[] { 1, 2, 3 })));
        // Bob and Cy are in room 77 before Ann enters, so the user list has them first and the
        // local user last.
        AVRoomProxy.SimulateRemoteUser(77, "1001", "Bob");
        AVRoomProxy.SimulateRemoteUser(77, "1002", "Cy");
        voice.EnterRoom(77, "Ann", "1000");
        Assert.NotNull(TestWorld.Lua("return BootEvents.OnJoinChannelSuccess"));
        RoomUser[] users = voice.zegoApiManager.getZegoAV().GetRoomUsers();
        Assert.Equal("Bob(1001) Cy(1002) Ann(1000)", string.Join<RoomUser>(" ", users));

        // Talking at level 40 unmutes 1001 and starts indications with one entry, whose volume is
        // reported as 102.
        AVRoomProxy.SimulateTalking(77, "1001", 40);
        Assert.Equal(1001L, LuaEvent("OnUserMuted", 1));
        Assert.Equal(false, TestWorld.Lua("return BootEvents.OnUserMuted[2]"));
        Assert.Equal(1L, LuaEvent("OnVolumeIndication", 2));
        Assert.Equal(1001L, TestWorld.Lua("return BootEvents.OnVolumeIndication[1][0].uid"));
        Assert.Equal(102.0, (double)TestWorld.Lua("return BootEvents.OnVolumeIndication[1][0].volume"), 3);

        // the talker stops: it leaves the uid set, so the indications stop
        AVRoomProxy.SimulateTalking(77, "1001", 0);
        Assert.True(EngineLoop.RunUntil(() => TestWorld.Lua("return BootEvents.OnUserMuted[2]") is true, 5));
        TestWorld.Lua("BootEvents.OnVolumeIndication = nil");
        // Running 1.2 of loop time without any indication arriving shows they stopped after the
        // mute.
        EngineLoop.Run(1.2f);
        Assert.Null(TestWorld.Lua("return BootEvents.OnVolumeIndication"));

        // a second player joins, writes and leaves: the room's JSON reaches the handler; bad JSON is logged and dropped
        var handler = DispatchProxy.Create<IZegoAVRoomCallback, CallLog>();
        voice.zegoApiManager.setHandler(handler);
        // A second ZegoApiManager on its own GameObject plays the other player; both managers
        // share one handler, so a single log records both sides.
        ZegoApiManager second = new GameObject("Zego2", typeof(ZegoApiManager)).GetComponent<ZegoApiManager>();
        second.setHandler(handler);
        second.getZegoAV().Init(1, new byte[] { 1 });
        second.getZegoAV().GetInRoom(77, "1003", "Dan");
        second.getZegoAV().SendBroadcastTextMsg("hi");
        second.getZegoAV().LeaveRoom();
        List<string> errors = Logs(LogType.Error);
        // A truncated JSON string sent directly to the receive callback must be logged and must
        // add nothing to the handler's log.
        voice.zegoApiManager.gameObject.SendMessage("onReceiveBroadcastTextMsg", "{\"userId\":");
        voice.LeaveRoom();
        EngineLoop.Run(0.1f);
        Assert.Equal(new[] { "OnRoomUsersUpdate Dan(1003) | ", "OnGetInResult 0 | 77", "OnRoomUserUpdateAll Bob(1001) Cy(1002) Ann(1000) Dan(1003)",
            "OnReceiveBroadcastTextMsg Dan(1003): hi", "OnSendBroadcastTextMsgResult 0 | hi | 1", "OnRoomUsersUpdate  | Dan(1003)" }, ((CallLog)(object)handler).Calls);
        Assert.Contains("ZegoApiManager==>>> onReceiveBroadcastTextMsg failed, param: {\"userId\":", errors);
        Assert.Equal(0, voice.zegoApiManager.getZegoAV().GetRoomKey());
    }

    public class CallLog : DispatchProxy
    {
        public readonly List<string> Calls = new List<string>();

        protected override object Invoke(MethodInfo method, object[] args)
        {
            // Each callback becomes one line: the method name and its arguments joined by " | ",
            // with user arrays and text messages formatted. A message without a positive send time
            // gets " at 0" appended, so an unstamped message would stand out in the expected list.
            Calls.Add(method.Name + " " + string.Join(" | ", Array.ConvertAll(args, a => a is RoomUser[] users ? string.Join<RoomUser>(" ", users)
                : a is TextMsg msg ? string.Format("{0}({1}): {2}", msg.UserName, msg.UserId, msg.Content) + (msg.SendTime > 0 ? "" : " at 0") : a.ToString())));
            return null;
        }
    }

    [Fact]
    public void RoomUsersParserKeepsUsersWithAnIdAndReadsBadTextAsNone()
    {
        // Only objects with a userId are kept, numeric ids included; the name-only entry and the
        // bare 5 are dropped.
        RoomUser[] users = RoomUsersParser.parseUsersFromString(
            "[{\"userId\":\"1\",\"userName\":\"A\"},{\"userId\":2},{\"userName\":\"X\"},5]");
        Assert.Equal("A(1) (2)", string.Join<RoomUser>(" ", users));
        // Null, empty, a single object instead of an array, and cut-off JSON all yield an empty
        // array.
        foreach (var text in new[] { null, "", "{\"userId\":\"1\"}", "[{" })
            Assert.Empty(RoomUsersParser.parseUsersFromString(text));
    }

    [Fact]
    public void RecordedDataFillsTheBufferUpToTheShorterLengthOnce()
    {
        AVRoomProxy.ResetAll();
        TestWorld.Reset(false);
        var room = (AZegoAVRoomEx)new GameObject("Zego", typeof(ZegoApiManager)).GetComponent<ZegoApiManager>().getZegoAV();
        room.Init(1, new byte[] { 1 });
        room.GetInRoom(5, "1", "A");
        room.EnableAux(true);
        room.EnableRecorder(true);
        var aux = new AuxData(new byte[] { 1, 2, 3, 4 }, 4, 16000, 1, 8);
        room.SetAuxData(aux);
        room.SetAuxData(aux);
        List<string> warnings = Logs(LogType.Warning), errors = Logs(LogType.Error);

        byte[] longer = { 9, 9, 9, 9, 9, 9 }, shorter = new byte[2];
        // Each request copies as many bytes as the shorter of buffer and aux data: the six-byte
        // buffer takes all four and keeps its last two 9s, and the two-byte buffer takes the first
        // two. These two calls log two warnings.
        room.onRecordDataPrepared(1, longer, longer.Length);
        room.onRecordDataPrepared(2, shorter, shorter.Length);
        Assert.Equal(new byte[] { 1, 2, 3, 4, 9, 9 }, longer);
        Assert.Equal(new byte[] { 1, 2 }, shorter);
        Assert.Equal(2, warnings.Count);

        // each request code is handed out once: asked again, the buffer is left as it was
        room.onRecordDataPrepared(1, shorter, shorter.Length);
        Assert.Equal(new byte[] { 1, 2 }, shorter);
        // Asking again with request code 1 logs exactly one error.
        Assert.Single(errors);
    }
}
