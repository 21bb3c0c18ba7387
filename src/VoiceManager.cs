/*
 * Runs in-game voice chat through one of two SDKs, Agora or Zego, whichever is initialized first,
 * and reports its state to Lua as events. The static mInitialized flag is shared by both init
 * methods, so once either has run, both return false. Agora events arrive through delegates that
 * are bound at init and run when Update polls the engine. The Zego talk callbacks maintain uidSet,
 * the set of remote users currently speaking, which Update samples on a timer to build its own
 * OnVolumeIndication events. Most public methods check that their engine exists and do nothing
 * otherwise.
 */
using IM.Zego.AVRoom;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using agora_gaming_rtc;

public class VoiceManager : MonoBehaviourSingleton<VoiceManager>
{
    /// <summary>
    /// Must be set, for example in the Inspector, before InitZegoVoice runs, because that method
    /// uses it without a check.
    /// </summary>
    public ZegoApiManager zegoApiManager;

    protected IZegoAVRoom zegoApi;

    /// <summary>
    /// Created in the constructor and handed to the Zego callback object, which adds and removes
    /// ids; Update reads this same set.
    /// </summary>
    private HashSet<string> uidSet;

    private string zegoUid;

    //是否已经初始化过语音服务
    private static bool mInitialized = false;
    /// <summary>
    /// Static like the flag, so the engine stays referenced after this component is destroyed.
    /// </summary>
    private static IRtcEngineForGaming mRtcEngine = null;

    /// <summary>
    /// Seconds between Zego volume reports; delTime accumulates frame time toward it, and
    /// waveHeight scales raw sound levels before they reach Lua.
    /// </summary>
    private float interval = 0.5f;
    private float delTime;
    private float waveHeight = 2.55f;

    /// <summary>
    /// True between EnterRoom and LeaveRoom; Update samples Zego levels only while it is set.
    /// </summary>
    private bool isInGame = false;

    protected VoiceManager()
    {
        // A duplicate only logs; the new object still becomes the instance.
        if (instance != null)
        {
            Log.Error("VoiceManager Recreate！");
        }
        uidSet = new HashSet<string>();
        instance = this;
    }

    protected override void OnDestroyEx()
    {
        instance = null;
    }

    //
    // SDK API bindings
    //
    //1.0版本
    public bool InitAgoraVoice(string secretKey)
    {
        if (!mInitialized)
        {
            // The flag is set before the engine is created, so if getEngine returns null, this
            // call and every later init call return false.
            mInitialized = true;
            mRtcEngine = IRtcEngineForGaming.getEngine(secretKey);

            //绑定回调函数
            if (mRtcEngine != null)
            {
                mRtcEngine.OnJoinChannelSuccess += delegate (string channelName, uint uid, int elapsed) {
                    LuaFunSet.FireEvent("OnJoinChannelSuccess", uid, channelName);
                };
                mRtcEngine.OnLeaveChannel += delegate (RtcStats stats) {
                    LuaFunSet.FireEvent("OnLeaveChannel");
                };
                mRtcEngine.OnUserJoined += delegate (uint uid, int elapsed) {
                };
                mRtcEngine.OnUserOffline += delegate (uint uid, USER_OFFLINE_REASON reason) {
                };
                mRtcEngine.OnVolumeIndication += delegate (AudioVolumeInfo[] speakers, int speakerNumber, int totalVolume) {
                    // A report with no speakers is only logged; the event still fires with
                    // whatever arrived.
                    if (speakerNumber == 0 || speakers == null)
                    {
                        Log.Logic(string.Format("onVolumeIndication only local {0}", totalVolume));
                    }
                    LuaFunSet.FireEvent("OnVolumeIndication", speakers, speakerNumber, totalVolume);
                };
                mRtcEngine.OnUserMuted += delegate(uint uid, bool muted) {
                    LuaFunSet.FireEvent("OnUserMuted", uid, muted);
                };
                mRtcEngine.OnWarning += delegate (int warn, string msg) {
                    var description = string.Format("onWarning callback {0} {1}", warn, msg);
                    Log.Warning(description);
                };
                mRtcEngine.OnError += delegate (int error, string msg) {
                    var description = string.Format("onError callback {0} {1}", error, msg);
                    Log.Error(description);
                };

                mRtcEngine.SetChannelProfile(CHANNEL_PROFILE.GAME_FREE_MODE);
                return true;
            }
            return false;
        }
        return false;
        
    }

    // Update is called once per frame
    void Update()
    {
        // The delegates bound in InitAgoraVoice fire only as Poll processes events, which happens
        // here during Update.
        if (mRtcEngine != null)
        {
            mRtcEngine.Poll(); // call this method to process the generated event
        }
        if(zegoApi != null && isInGame)
        {
            delTime += Time.deltaTime;
            // With interval 0.5 and frames of about 0.016 s, a report goes out on roughly the 32nd
            // frame. delTime is then reset to 0, so any time past the interval is dropped.
            if (delTime >= interval)
            {
                float volume = zegoApi.GetCaptureSoundLevel();

                List<UidVolume> uidVolList = new List<UidVolume>();
                // The local user is reported as uid 0, and only when its capture level exceeds 1;
                // for example, level 10 becomes 10 × 2.55 = 25.5.
                if (volume > 1)
                {
                    UidVolume myUidVolume;
                    myUidVolume.uid = 0;
                    myUidVolume.volume = volume * waveHeight;
                    uidVolList.Add(myUidVolume);
                }
                // Every remote user in uidSet is reported, even at level 0; ids must be integer
                // strings, since int.Parse throws otherwise.
                foreach (string uid in uidSet)
                {
                    float playVol = zegoApi.GetPlaySoundLevel(uid);

                    UidVolume uidVolume;
                    uidVolume.uid = int.Parse(uid);
                    uidVolume.volume = playVol * waveHeight;

                    uidVolList.Add(uidVolume);
                }
                if (uidVolList.Count > 0)
                {
                    // Uses the same event name as the Agora delegate, but here the payload is a
                    // List of UidVolume instead of an array, and totalVolume is always 0.
                    LuaFunSet.FireEvent("OnVolumeIndication", uidVolList, uidVolList.Count, 0);
                }
                delTime = 0;
            }
        }
    }

    /// <summary>
    /// 加入频道
    /// </summary>
    /// <param name="channelName">频道名</param>
    /// <param name="info">额外信息</param>
    /// <param name="uid">用户ID,传0则有服务端自动分配</param>
    public void JoinChannel(string channelName, string channelKey, string info, uint uid)
    {
        if (mRtcEngine != null)
        {
            // An empty name is logged and no join is attempted.
            if (string.IsNullOrEmpty(channelName))
            {
                Log.Error("频道名字不能为空-");
            }
            else
            {
                mRtcEngine.JoinChannelByKey(channelKey, channelName, info, uid);
            }
        }
        else
        {
            Log.Logic("未初始化语音sdk");
        }
    }
    /// <summary>
    /// 更新access_key，SDK会自动更新
    /// </summary>
    /// <param name="key">key</param>
    public void RenewChannelKey(string key)
    {
        if (mRtcEngine != null)
        {
            mRtcEngine.RenewChannelKey(key);
        }
        else
        {
            Log.Logic("未初始化语音sdk");
        }
    }
    /// <summary>
    /// 离开频道
    /// </summary>
    public void LeaveChannel()
    {
        if (mRtcEngine != null)
        {
            mRtcEngine.LeaveChannel();
        }
    }

    /// <summary>
    /// 关闭或启用本地音频发送
    /// </summary>
    public void MuteLocalAudioStream(bool isMute)
    {
        if (mRtcEngine != null)
        {
            mRtcEngine.MuteLocalAudioStream(isMute);
        }
    }

    /// <summary>
    /// 设置是否接收某个uid的音频
    /// </summary>
    public void MuteRemoteAudioStream(uint uid, bool mute)
    {
        if (mRtcEngine != null)
        {
            mRtcEngine.MuteRemoteAudioStream(uid, mute);
        }
    }


	/// <summary>
	/// 启用说话者音量提示。
    /// 
    /// 启用此方法后，SDK 按 interval 的时间间隔返回更新后的 onVolumeIndication 回调，报告说话者音量。
	/// </summary>
	/// <param name="interval">当interval ≤ 0时，禁用该功能，当interval > 0时，提示间隔按interval参数执行</param>
    public void EnableAudioVolumeIndication(int interval, int smooth)
    {
        //调用成功后触发EnableAudioVolumeIndicationSuccess事件
        if (mRtcEngine != null && mRtcEngine.EnableAudioVolumeIndication(interval, smooth) == 0)
        {
            // Fires only when the engine returns 0; a missing engine or a nonzero result gives Lua
            // no event.
            LuaFunSet.FireEvent("EnableAudioVolumeIndicationSuccess");
        }
    }
    /// <summary>
    /// 关闭用户语音输入输出功能
    /// </summary>
    public void DisableAudio()
    {
        if (mRtcEngine != null)
        {
            mRtcEngine.DisableAudio();
        }
    }
    /// <summary>
    /// 启用用户语音输入输出功能
    /// </summary>
    public void EnableAudio()
    {
        if (mRtcEngine != null)
        {
            mRtcEngine.EnableAudio();
        }
    }

    /// <summary>
    /// 设置音频路由为外放（扬声器或外接设备）
    /// </summary>
    public void SetDefaultAudioRouteToSpeakerphone(bool flag)
    {
        if (mRtcEngine != null)
        {
            mRtcEngine.SetDefaultAudioRouteToSpeakerphone(flag);
        }
    }
    /// <summary>
    /// 设置/取消音频路由为外放（扬声器或外接设备）
    /// </summary>
    /// <param name="flag">true：音频路由为外放。false：音频路由为听筒。</param>
    public void SetEnableSpeakerphone(bool flag)
    {
        if (mRtcEngine != null)
        {
            mRtcEngine.SetEnableSpeakerphone(flag);
        }
    }
    /// <summary>
    /// 调节录音音量
    /// </summary>
    public void AdjustRecordingSignalVolume(int volume)
    {
        if (mRtcEngine != null)
        {
            mRtcEngine.AdjustRecordingSignalVolume(volume);
        }
    }
    /// <summary>
    /// 调节手机用户听到的其他用户的语音音量
    /// </summary>
    public void AdjustPlaybackSignalVolume(int volume)
    {
        if (mRtcEngine != null)
        {
            mRtcEngine.AdjustPlaybackSignalVolume(volume);
        }
    }

    /// <summary>
    /// Holds the same HashSet the manager owns, so the talk begin and end callbacks directly change
    /// which remote users Update reports. Self-talk events reuse OnUserMuted with uid 0: muted is
    /// false on begin and true on end.
    /// </summary>
    private class ZegoSDKCallbackImpl : IZegoAVRoomCallback
    {
        private HashSet<string> uidSet;

        public ZegoSDKCallbackImpl(HashSet<string> uidSet)
        {
            this.uidSet = uidSet;
        }
        public void OnGetInResult(int result, int roomKey)
        {
        }

        public void OnSendBroadcastTextMsgResult(int result, string message, long messageSeq)
        {
           
        }

        public void OnRoomUsersUpdate(RoomUser[] newUsers, RoomUser[] leftUsers)
        {

        }

        public void OnRoomUserUpdateAll(RoomUser[] users)
        {
        }

        public void OnReceiveBroadcastTextMsg(TextMsg message)
        {
        }

        public void OnDisconnected(int errorCode)
        {
        }

        public void OnError(int errorCode, string description)
        {
        }

        public void OnSelfBeginTalking()
        {
            //自己开始说话
            LuaFunSet.FireEvent("OnUserMuted", 0, false);
        }

        public void OnSelfKeepTalking()
        {

        }

        public void OnSelfEndTalking()
        {
            //自己停止说话
            LuaFunSet.FireEvent("OnUserMuted", 0, true);

        }

        public void OnOthersBeginTalking(RoomUser talkingUser)
        {
            //别人开始说话
            string uid = talkingUser.Id;
            // The id is parsed to int for the event and stored as a string for Update; a
            // non-numeric id throws here before it reaches the set.
            LuaFunSet.FireEvent("OnUserMuted", int.Parse(uid), false);
            uidSet.Add(uid);
        }

        public void OnOthersKeepTalking(RoomUser talkingUser)
        { }

        public void OnOthersEndTalking(RoomUser talkingUser)
        {
            //别人停止说话
            string uid = talkingUser.Id;
            LuaFunSet.FireEvent("OnUserMuted", int.Parse(uid), true);
            // Removing an id that was never added does nothing, since HashSet.Remove just returns
            // false.
            uidSet.Remove(uid);
        }

        public void OnKickOut(int reason, string message)
        {
        }

        public void OnRecorderCallback(AuxData data)
        { }

        public void OnDeviceError(string deviceName, int errorCode)
        {
        }
    }

    public bool InitZegoVoice(int appId, string appSignature)
    {
        if (!mInitialized)
        {
            // The flag is set before decoding, so a signature that is not valid Base64 throws a
            // FormatException and still makes every later init call return false.
            mInitialized = true;
            byte[] bytes = System.Convert.FromBase64String(appSignature);
            // The handler receives the manager's own uidSet instance, not a copy.
            zegoApiManager.setHandler(
              new ZegoSDKCallbackImpl(uidSet)
            );
            zegoApi = zegoApiManager.getZegoAV();
            zegoApi.Init(appId, bytes);
            return true;
        }
        return false;
    }


    public void EnableMic(bool state)
    {
        if (zegoApi != null)
        {
            zegoApi.EnableMic(state);
        }
    }

    public void EnterRoom(int roomKey, string userName, string uid)
    {
        if (zegoApi != null)
        {
            try
            {
                bool result = false;
                // With an empty user name or uid, the room call is skipped, but zegoUid and
                // isInGame are still set, so Update starts sampling levels anyway.
                if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(uid))
                {
                    result = zegoApi.GetInRoom(roomKey, uid, userName);
                }
                this.zegoUid = uid;
                this.isInGame = true;
                if (result)
                {
                    // Unlike the Agora delegate, this fires OnJoinChannelSuccess with no uid or
                    // channel name.
                    LuaFunSet.FireEvent("OnJoinChannelSuccess");
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and not rethrown; if GetInRoom throws, zegoUid and
                // isInGame keep their old values.
                IM.Zego.AVRoom.Utils.LogUtil.logException("ZegoSDKDemo==>>>", ex);
            }
        }
    }

    public void LeaveRoom()
    {
        if (zegoApi != null)
        {
            zegoApi.LeaveRoom();
            // Clearing isInGame stops Update's volume sampling; uidSet is not cleared here.
            this.isInGame = false;
        }
    }

    public void SetWaveHeight(float wave)
    {
        // Takes effect at the next report and scales both local and remote levels.
        waveHeight = wave;
    }

    public void SetInterval(float inter)
    {
        // Read on every Update, so a change applies at the next check; a value of 0 or less sends
        // a report on every frame while in a room.
        interval = inter;
    }
}
