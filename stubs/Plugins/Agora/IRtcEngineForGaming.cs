// Stand-in for the Agora gaming voice SDK (agora_gaming_rtc): no voice service; the engine keeps
// its channel state in memory and raises its callbacks from Poll(), as the SDK does: the ones the
// calls queued, then a volume indication every `interval` ms once enabled while in a channel.
// There is no microphone, so the local user (uid 0) is listed at volume 0; tests put remote users in
// the channel with SimulateRemoteUser, listed at their volume unless muted by them or by the game.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace agora_gaming_rtc
{
    public enum CHANNEL_PROFILE
    {
        GAME_FREE_MODE = 2
    }

    public enum USER_OFFLINE_REASON
    {
    }

    public struct RtcStats
    {
    }

    public struct AudioVolumeInfo
    {
        public uint uid;
        public uint volume;
    }

    public delegate void JoinChannelSuccessHandler(string channelName, uint uid, int elapsed);
    public delegate void LeaveChannelHandler(RtcStats stats);
    public delegate void UserJoinedHandler(uint uid, int elapsed);
    public delegate void UserOfflineHandler(uint uid, USER_OFFLINE_REASON reason);
    public delegate void VolumeIndicationHandler(AudioVolumeInfo[] speakers, int speakerNumber, int totalVolume);
    public delegate void UserMutedHandler(uint uid, bool muted);
    public delegate void SDKWarningHandler(int warn, string msg);
    public delegate void SDKErrorHandler(int error, string msg);

    public class IRtcEngineForGaming
    {
        // Agora's error codes for the cases the stand-in can meet.
        private const int ERR_INVALID_ARGUMENT = 2;
        private const int ERR_REFUSED = 5;
        private const int ERR_NOT_IN_CHANNEL = 113;
        private const int ERR_INVALID_APP_ID = 101;

        private static IRtcEngineForGaming instance;

        public event JoinChannelSuccessHandler OnJoinChannelSuccess;
        public event LeaveChannelHandler OnLeaveChannel;
        public event UserJoinedHandler OnUserJoined;
        public event UserOfflineHandler OnUserOffline;
        public event VolumeIndicationHandler OnVolumeIndication;
        public event UserMutedHandler OnUserMuted;
        public event SDKWarningHandler OnWarning;
        public event SDKErrorHandler OnError;

        private readonly string appId;
        private readonly Queue<Action> pending = new Queue<Action>();
        private readonly Stopwatch clock = Stopwatch.StartNew();

        private string channelName;
        private long joinedAt;
        private bool audioEnabled = true;
        private readonly HashSet<uint> mutedRemotes = new HashSet<uint>();
        // remote users in the channel (uid -> volume 0..255) and those who muted their own stream
        private readonly Dictionary<uint, uint> remotes = new Dictionary<uint, uint>();
        private readonly HashSet<uint> remotesMuting = new HashSet<uint>();
        private int indicationInterval;
        private long lastIndication;
        private int playbackVolume = 100;

        private IRtcEngineForGaming(string appId)
        {
            this.appId = appId;
        }

        /// <summary>
        /// The one engine of the process, made with the first appId given.
        /// </summary>
        public static IRtcEngineForGaming getEngine(string appId)
        {
            if (instance == null)
            {
                instance = new IRtcEngineForGaming(appId);
            }
            return instance;
        }

        /// <summary>Test hook: forgets the engine; the next getEngine makes a new one.</summary>
        public static void ResetAll()
        {
            instance = null;
        }

        /// <summary>
        /// Test hook: a remote user in the channel speaks at volume (0..255), its own stream muted or
        /// not; OnUserJoined (when new) and OnUserMuted (when it changed) follow from the next Poll.
        /// </summary>
        public void SimulateRemoteUser(uint uid, uint volume, bool muted)
        {
            if (channelName == null)
                return;
            if (!remotes.ContainsKey(uid))
                pending.Enqueue(() => OnUserJoined?.Invoke(uid, 0));
            remotes[uid] = volume;
            if (muted ? remotesMuting.Add(uid) : remotesMuting.Remove(uid))
                pending.Enqueue(() => OnUserMuted?.Invoke(uid, muted));
        }

        public int SetChannelProfile(CHANNEL_PROFILE profile)
        {
            if (channelName != null)
                return -ERR_REFUSED;
            return 0;
        }

        /// <summary>
        /// uid 0 lets the engine pick one. OnJoinChannelSuccess follows from the next Poll.
        /// </summary>
        public int JoinChannelByKey(string channelKey, string channelName, string info, uint uid)
        {
            if (string.IsNullOrEmpty(appId))
            {
                pending.Enqueue(() => RaiseError(ERR_INVALID_APP_ID, "invalid app id"));
                return -ERR_INVALID_APP_ID;
            }
            if (string.IsNullOrEmpty(channelName))
                return -ERR_INVALID_ARGUMENT;
            if (this.channelName != null)
                return -ERR_REFUSED;

            this.channelName = channelName;
            joinedAt = clock.ElapsedMilliseconds;
            lastIndication = joinedAt;
            string joined = channelName;
            uint joinedUid = uid != 0 ? uid : (uint)new Random().Next(1, int.MaxValue);
            pending.Enqueue(() =>
            {
                JoinChannelSuccessHandler handler = OnJoinChannelSuccess;
                if (handler != null)
                    handler(joined, joinedUid, (int)(clock.ElapsedMilliseconds - joinedAt));
            });
            return 0;
        }

        public int RenewChannelKey(string channelKey)
        {
            if (channelName == null)
                return -ERR_NOT_IN_CHANNEL;
            return 0;
        }

        /// <summary>
        /// OnLeaveChannel follows from the next Poll.
        /// </summary>
        public int LeaveChannel()
        {
            if (channelName == null)
                return 0;
            RtcStats stats = new RtcStats();
            channelName = null;
            mutedRemotes.Clear();
            remotes.Clear();
            remotesMuting.Clear();
            pending.Enqueue(() =>
            {
                LeaveChannelHandler handler = OnLeaveChannel;
                if (handler != null)
                    handler(stats);
            });
            return 0;
        }

        public int MuteLocalAudioStream(bool mute)
        {
            return 0;
        }

        public int MuteRemoteAudioStream(uint uid, bool mute)
        {
            if (mute)
                mutedRemotes.Add(uid);
            else
                mutedRemotes.Remove(uid);
            return 0;
        }

        /// <summary>
        /// interval ≤ 0 turns the indication off.
        /// </summary>
        public int EnableAudioVolumeIndication(int interval, int smooth)
        {
            indicationInterval = interval > 0 ? interval : 0;
            lastIndication = clock.ElapsedMilliseconds;
            return 0;
        }

        public int DisableAudio()
        {
            audioEnabled = false;
            return 0;
        }

        public int EnableAudio()
        {
            audioEnabled = true;
            return 0;
        }

        public int SetDefaultAudioRouteToSpeakerphone(bool defaultToSpeaker)
        {
            return 0;
        }

        public int SetEnableSpeakerphone(bool enabled)
        {
            return 0;
        }

        /// <summary>
        /// volume runs from 0 to 400 (100 is the original level).
        /// </summary>
        public int AdjustRecordingSignalVolume(int volume)
        {
            if (volume < 0 || volume > 400)
                return -ERR_INVALID_ARGUMENT;
            return 0;
        }

        public int AdjustPlaybackSignalVolume(int volume)
        {
            if (volume < 0 || volume > 400)
                return -ERR_INVALID_ARGUMENT;
            playbackVolume = volume;
            return 0;
        }

        /// <summary>
        /// Raises, on the caller's thread, the callbacks queued since the last Poll, then the volume
        /// indication when it is due.
        /// </summary>
        public void Poll()
        {
            while (pending.Count > 0)
            {
                pending.Dequeue()();
            }
            long now = clock.ElapsedMilliseconds;
            if (indicationInterval > 0 && channelName != null && now - lastIndication >= indicationInterval)
            {
                lastIndication = now;
                // Nothing is captured, so the local user (uid 0 in the report) is silent, muted or not;
                // a remote user is heard at the playback volume unless muted or audio is off.
                List<AudioVolumeInfo> speakers = new List<AudioVolumeInfo> { new AudioVolumeInfo() };
                uint total = 0;
                foreach (KeyValuePair<uint, uint> remote in remotes)
                {
                    if (!audioEnabled || mutedRemotes.Contains(remote.Key) || remotesMuting.Contains(remote.Key))
                        continue;
                    AudioVolumeInfo info = new AudioVolumeInfo();
                    info.uid = remote.Key;
                    info.volume = (uint)Math.Min(255, remote.Value * playbackVolume / 100);
                    total = Math.Min(255, total + info.volume);
                    speakers.Add(info);
                }
                VolumeIndicationHandler handler = OnVolumeIndication;
                if (handler != null)
                    handler(speakers.ToArray(), speakers.Count, (int)total);
            }
        }

        private void RaiseError(int error, string msg)
        {
            SDKErrorHandler handler = OnError;
            if (handler != null)
                handler(error, msg);
        }
    }
}
