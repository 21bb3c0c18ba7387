// Stand-in for the Java side of the Zego voice room plug-in (com.zego.avroom.unity3dproxy.AVRoomProxy
// and AVRoomCallbackDelegate): no voice SDK, the rooms live in memory in this process. Every proxy
// joined to a room and every simulated remote user is a member of it; callbacks go back to the game as
// UnitySendMessage(objectName, method, jsonParam) to the object named by setCallback. Tests drive
// remote users with SimulateRemoteUser/SimulateTalking and clear everything with ResetAll.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace com.zego.avroom.unity3dproxy
{
    public class AVRoomProxy
    {
        // The numbers of the game's AudioState enum.
        private const int AUDIO_STOPPED = 0;
        private const int AUDIO_STARTED = 1;
        private const int AUDIO_PAUSED = 2;

        private class Member
        {
            public string UserId;
            public string UserName;
            // null for a simulated remote user
            public AVRoomProxy Proxy;
            // level of the user's voice at the microphone, 0..100
            public float Voice;
            public bool Talking;
        }

        private static readonly Dictionary<int, List<Member>> rooms = new Dictionary<int, List<Member>>();
        private static long nextMessageSeq;

        private string callbackObject;
        private bool inited;

        // the room this proxy is in: self is null when in none
        private Member self;
        private int roomKey;
        // the last join, kept for reGetInRoom after the room was lost (cleared by leaveRoom)
        private int lastRoomKey;
        private string lastUserId;
        private string lastUserName;

        private bool speakerOn = true;
        private bool muted;
        private bool micOn = true;
        private bool paused;
        private bool auxEnabled;
        private bool recorderEnabled;
        private int auxVolume = 100;
        private int playVolume = 100;

        // ---- the Java API the game calls ----

        public int init(int appId, byte[] appSignature)
        {
            inited = appSignature != null && appSignature.Length > 0;
            return inited ? 0 : -1;
        }

        public void setCallback(string objectName)
        {
            callbackObject = objectName;
        }

        public bool getInRoom(int roomKey, string userId, string userName)
        {
            if (!inited || string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(userName))
            {
                return false;
            }
            join(roomKey, userId, userName);
            return true;
        }

        public void leaveRoom()
        {
            leave();
            lastUserId = null;
        }

        public string getRoomUsers()
        {
            return self == null ? "[]" : JsonSerializer.Serialize(usersJson(rooms[roomKey]));
        }

        public int getRoomKey()
        {
            return self == null ? 0 : roomKey;
        }

        public void enableSpeaker(bool openSpeaker)
        {
            speakerOn = openSpeaker;
        }

        public bool getSpeakerState()
        {
            return speakerOn;
        }

        public void enableMute(bool enableMute)
        {
            muted = enableMute;
        }

        public void setBluetoothOn(bool bluetoothOn)
        {
            // No audio route here to switch.
        }

        public void enableMic(bool enableMic)
        {
            micOn = enableMic;
            updateSelfTalking();
        }

        public bool getMicState()
        {
            return micOn;
        }

        public int getAudioState()
        {
            return paused ? AUDIO_PAUSED : self != null ? AUDIO_STARTED : AUDIO_STOPPED;
        }

        /// <summary>
        /// Sends to every other member of the room; the sender gets the result (0 sent, 1 not in a
        /// room) under the returned sequence number.
        /// </summary>
        public long sendBroadcastTextMsg(string message)
        {
            var seq = ++nextMessageSeq;
            if (self != null)
            {
                var msg = JsonSerializer.Serialize(new
                {
                    userId = self.UserId,
                    userName = self.UserName,
                    content = message,
                    sendTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                });
                foreach (var other in rooms[roomKey])
                {
                    if (other != self && other.Proxy != null)
                    {
                        other.Proxy.send("onReceiveBroadcastTextMsg", msg);
                    }
                }
            }
            send("onSendBroadcastTextMsgResult", JsonSerializer.Serialize(new { result = self != null ? 0 : 1, message = message, messageSeq = seq }));
            return seq;
        }

        public void reGetInRoom()
        {
            if (self == null && lastUserId != null && inited)
            {
                join(lastRoomKey, lastUserId, lastUserName);
            }
        }

        public void pauseAudio()
        {
            paused = true;
            updateSelfTalking();
        }

        public void resumeAudio()
        {
            paused = false;
            updateSelfTalking();
        }

        public void enableAux(bool enableAux)
        {
            auxEnabled = enableAux;
        }

        public void enableRecorder(bool enableRecorder)
        {
            recorderEnabled = enableRecorder;
        }

        public void setAuxVolume(int volume)
        {
            auxVolume = Math.Clamp(volume, 0, 100);
        }

        public void setPlayVolume(int volume)
        {
            playVolume = Math.Clamp(volume, 0, 100);
        }

        public float getCaptureSoundLevel()
        {
            return self == null ? 0f : captured(self);
        }

        /// <summary>
        /// What this proxy hears of userId: 0 unless both are in the same room and the speaker is on
        /// and not muted or paused, else the user's captured level scaled by the play volume.
        /// </summary>
        public float getPlaySoundLevel(string userId)
        {
            if (self == null || paused || !speakerOn || muted)
            {
                return 0f;
            }
            var member = find(roomKey, userId);
            if (member == null || member == self)
            {
                return 0f;
            }
            return captured(member) * playVolume / 100f;
        }

        public void setTestServer(string testServerIp, int testServerPort, bool enable)
        {
            // No voice server here to point elsewhere.
        }

        public void setLogLevel(int level, string strLogDir)
        {
            // No SDK log here to configure.
        }

        // ---- test hooks: what the network and the device would do ----

        /// <summary>Forgets every room, member and pending recorder data.</summary>
        public static void ResetAll()
        {
            foreach (var list in rooms.Values)
            {
                foreach (var member in list)
                {
                    if (member.Proxy != null)
                    {
                        member.Proxy.self = null;
                    }
                }
            }
            rooms.Clear();
            nextMessageSeq = 0;
            AVRoomCallbackDelegate.clear();
        }

        /// <summary>A remote user joins the room (now, or found there by a later join).</summary>
        public static void SimulateRemoteUser(int roomKey, string userId, string userName)
        {
            addMember(roomKey, new Member { UserId = userId, UserName = userName });
        }

        /// <summary>
        /// A member speaks at level (0..100, 0 = silent). For a local proxy's user it is the voice at
        /// its microphone, captured only while the mic is on and audio not paused. Raises the
        /// begin/keep/end talking callbacks.
        /// </summary>
        public static void SimulateTalking(int roomKey, string userId, float level)
        {
            var member = find(roomKey, userId);
            if (member != null)
            {
                member.Voice = level;
                updateTalking(roomKey, member);
            }
        }

        // ---- inside ----

        /// <summary>
        /// Aux (music) data handed in by the game: each proxy in a room with aux on mixes it at its aux
        /// volume into what it sends, which its recorder (when on) reports back.
        /// </summary>
        internal static void mixAux(byte[] buffer, int dataLength, int sampleRate, int numChannels, int bitDepth)
        {
            if (buffer == null)
            {
                return;
            }
            var length = Math.Clamp(dataLength, 0, buffer.Length);
            foreach (var proxy in localProxies())
            {
                if (proxy.auxEnabled && proxy.recorderEnabled && !proxy.paused)
                {
                    var frame = new byte[length];
                    Array.Copy(buffer, frame, length);
                    if (bitDepth == 16)
                    {
                        scalePcm16(frame, proxy.auxVolume);
                    }
                    proxy.record(frame, sampleRate, numChannels, bitDepth);
                }
            }
        }

        private void join(int key, string userId, string userName)
        {
            leave();
            roomKey = key;
            lastRoomKey = key;
            lastUserId = userId;
            lastUserName = userName;
            self = new Member { UserId = userId, UserName = userName, Proxy = this };
            addMember(key, self);
            send("onGetInResult", JsonSerializer.Serialize(new { result = 0, roomKey = key }));
            send("onRoomUserUpdateAll", JsonSerializer.Serialize(new { users = usersJson(rooms[key]) }));
            foreach (var other in rooms[key])
            {
                if (other.Talking)
                {
                    send("onOthersBeginTalking", JsonSerializer.Serialize(userJson(other)));
                }
            }
        }

        private void leave()
        {
            if (self != null)
            {
                removeMember(roomKey, self);
            }
        }

        private void updateSelfTalking()
        {
            if (self != null)
            {
                updateTalking(roomKey, self);
            }
        }

        private void record(byte[] data, int sampleRate, int numChannels, int bitDepth)
        {
            var requestCode = AVRoomCallbackDelegate.putRecordedData(data);
            send("onRecorderCallback", JsonSerializer.Serialize(new
            {
                requestCode = requestCode,
                dataLength = data.Length,
                sampleRate = sampleRate,
                numChannels = numChannels,
                bitDepth = bitDepth,
            }));
        }

        private void send(string method, string param)
        {
            var objectName = callbackObject;
            if (objectName == null)
            {
                return;
            }
            EngineLoop.Post(() => GameObject.Find(objectName)?.SendMessage(method, param));
        }

        private static void addMember(int key, Member member)
        {
            var old = find(key, member.UserId);
            if (old != null)
            {
                removeMember(key, old);
            }
            List<Member> list;
            if (!rooms.TryGetValue(key, out list))
            {
                list = new List<Member>();
                rooms[key] = list;
            }
            list.Add(member);
            var update = JsonSerializer.Serialize(new { newUsers = usersJson(new[] { member }), leftUsers = usersJson(new Member[0]) });
            foreach (var other in list)
            {
                if (other != member && other.Proxy != null)
                {
                    other.Proxy.send("onRoomUsersUpdate", update);
                }
            }
        }

        private static void removeMember(int key, Member member)
        {
            List<Member> list;
            if (!rooms.TryGetValue(key, out list) || !list.Contains(member))
            {
                return;
            }
            if (member.Talking)
            {
                member.Voice = 0;
                updateTalking(key, member);
            }
            list.Remove(member);
            if (list.Count == 0)
            {
                rooms.Remove(key);
            }
            if (member.Proxy != null)
            {
                member.Proxy.self = null;
            }
            var update = JsonSerializer.Serialize(new { newUsers = usersJson(new Member[0]), leftUsers = usersJson(new[] { member }) });
            foreach (var other in list)
            {
                if (other.Proxy != null)
                {
                    other.Proxy.send("onRoomUsersUpdate", update);
                }
            }
        }

        private static void updateTalking(int key, Member member)
        {
            var talking = captured(member) > 0;
            string what = talking ? (member.Talking ? "KeepTalking" : "BeginTalking") : (member.Talking ? "EndTalking" : null);
            member.Talking = talking;
            if (what == null)
            {
                return;
            }

            if (member.Proxy != null)
            {
                member.Proxy.send("onSelf" + what, string.Empty);
            }
            var user = JsonSerializer.Serialize(userJson(member));
            foreach (var other in rooms[key])
            {
                if (other != member && other.Proxy != null)
                {
                    other.Proxy.send("onOthers" + what, user);
                }
            }
        }

        private static float captured(Member member)
        {
            var proxy = member.Proxy;
            if (proxy != null && (!proxy.micOn || proxy.paused))
            {
                return 0f;
            }
            return member.Voice;
        }

        private static Member find(int key, string userId)
        {
            List<Member> list;
            return rooms.TryGetValue(key, out list) ? list.Find(m => m.UserId == userId) : null;
        }

        private static List<AVRoomProxy> localProxies()
        {
            var result = new List<AVRoomProxy>();
            foreach (var list in rooms.Values)
            {
                foreach (var member in list)
                {
                    if (member.Proxy != null)
                    {
                        result.Add(member.Proxy);
                    }
                }
            }
            return result;
        }

        private static object userJson(Member member)
        {
            return new { userId = member.UserId, userName = member.UserName };
        }

        private static List<object> usersJson(IEnumerable<Member> members)
        {
            return members.Select(userJson).ToList();
        }

        private static void scalePcm16(byte[] frame, int volume)
        {
            for (var i = 0; i + 1 < frame.Length; i += 2)
            {
                var sample = (short)(frame[i] | (frame[i + 1] << 8));
                sample = (short)(sample * volume / 100);
                frame[i] = (byte)sample;
                frame[i + 1] = (byte)(sample >> 8);
            }
        }
    }

    /// <summary>
    /// The static Java class the game hands audio to and fetches recorded data from.
    /// </summary>
    public class AVRoomCallbackDelegate
    {
        private static readonly Dictionary<long, byte[]> recorded = new Dictionary<long, byte[]>();
        private static long nextRequestCode;

        /// <summary>Aux (music) data from the game, mixed by every room with aux on.</summary>
        public static void onAuxDataPrepared(byte[] buffer, int dataLength, int sampleRate, int numChannels, int bitDepth)
        {
            AVRoomProxy.mixAux(buffer, dataLength, sampleRate, numChannels, bitDepth);
        }

        /// <summary>The recorded data reported under requestCode, handed out once; null if none.</summary>
        public static byte[] onRecorderCallbackReturn(long requestCode)
        {
            byte[] data;
            return recorded.Remove(requestCode, out data) ? data : null;
        }

        internal static long putRecordedData(byte[] data)
        {
            var requestCode = ++nextRequestCode;
            recorded[requestCode] = data;
            return requestCode;
        }

        internal static void clear()
        {
            recorded.Clear();
            nextRequestCode = 0;
        }
    }
}
