/*
 * Connects the abstract AV room API to an Android Java proxy through Unity's JNI wrappers. Most
 * overrides pass their arguments to a camel-case method on one AVRoomProxy object made in the
 * constructor, and convert the result where needed. The Java side reaches this object through the
 * name of the GameObject given to the constructor, which GetInRoom registers with the proxy. Aux
 * audio goes out, and recorded audio comes back, through static calls on a separate Java delegate
 * class.
 */
using System;
using IM.Zego.AVRoom.Utils;
using UnityEngine;

namespace IM.Zego.AVRoom.Inner
{
    public class ZegoAVRoomAndroidImpl : AZegoAVRoomEx
    {
        /// <summary>
        /// Java proxy made once per instance; every room operation except SetAuxData and the
        /// recorder hook is sent to it.
        /// </summary>
        private readonly AndroidJavaObject zegoAVRoom;
        private readonly AndroidJavaClass callbackDelegate;
        /// <summary>
        /// Name of the GameObject given to the Java side through setCallback in GetInRoom.
        /// </summary>
        private readonly String callbackObjectName;
        private static string TAG = "ZegoSDKAndroid==>>>";

        public ZegoAVRoomAndroidImpl(GameObject gameObject)
        {
            LogUtil.logInfo(TAG, "get AVRoomProxy instance");
            this.callbackObjectName = gameObject.name;
            this.zegoAVRoom = new AndroidJavaObject("com.zego.avroom.unity3dproxy.AVRoomProxy");
            this.callbackDelegate = new AndroidJavaClass("com.zego.avroom.unity3dproxy.AVRoomCallbackDelegate");
        }

        public override int Init(int appId, byte[] appSignature)
        {
            return zegoAVRoom.Call<int>("init", appId, appSignature);
        }

        public override bool GetInRoom(int roomKey, string userId, string userName)
        {
            // Registers the callback target before every join attempt, so each GetInRoom call
            // registers the same name again.
            zegoAVRoom.Call("setCallback", callbackObjectName);
            return zegoAVRoom.Call<bool>("getInRoom", roomKey, userId, userName);
        }

        public override void LeaveRoom()
        {
            zegoAVRoom.Call("leaveRoom");
        }

        public override RoomUser[] GetRoomUsers()
        {
            var json = zegoAVRoom.Call<string>("getRoomUsers");
            // The proxy returns the users as a JSON string, which RoomUsersParser turns into
            // RoomUser objects.
            return RoomUsersParser.parseUsersFromString(json);
        }

        public override int GetRoomKey()
        {
            return zegoAVRoom.Call<int>("getRoomKey");
        }

        public override void EnableSpeaker(bool openSpeaker)
        {
            zegoAVRoom.Call("enableSpeaker", openSpeaker);
        }

        public override void EnableMute(bool enableMute)
        {
            zegoAVRoom.Call("enableMute", enableMute);
        }

        public override void SetBluetoothOn(bool bluetoothOn)
        {
            zegoAVRoom.Call("setBluetoothOn", bluetoothOn);
        }

        public override bool GetSpeakerState()
        {
            return zegoAVRoom.Call<bool>("getSpeakerState");
        }

        public override void EnableMic(bool enableMic)
        {
            zegoAVRoom.Call("enableMic", enableMic);
        }

        public override bool GetMicState()
        {
            return zegoAVRoom.Call<bool>("getMicState");
        }

        public override AudioState GetAudioState()
        {
            var ret = zegoAVRoom.Call<int>("getAudioState");
            // Plain cast with no range check: an integer the enum does not define becomes an
            // undefined AudioState value, not an error.
            return (AudioState)ret;
        }

        public override long SendBroadcastTextMsg(string message)
        {
            return zegoAVRoom.Call<long>("sendBroadcastTextMsg", message);
        }

        public override void ReGetInRoom()
        {
            zegoAVRoom.Call("reGetInRoom");
        }

        public override void PauseAudio()
        {
            zegoAVRoom.Call("pauseAudio");
        }

        public override void ResumeAudio()
        {
            zegoAVRoom.Call("resumeAudio");
        }

        public override void EnableAux(bool enableAux)
        {
            zegoAVRoom.Call("enableAux", enableAux);
        }

        public override void EnableRecorder(bool enableRecorder)
        {
            zegoAVRoom.Call("enableRecorder", enableRecorder);
        }

        public override void SetAuxVolume(int volume)
        {
            zegoAVRoom.Call("setAuxVolume", volume);
        }

        public override void SetPlayVolume(int volume)
        {
            zegoAVRoom.Call("setPlayVolume", volume);
        }

        public override float GetCaptureSoundLevel()
        {
            return zegoAVRoom.Call<float>("getCaptureSoundLevel");
        }

        public override float GetPlaySoundLevel(string userId)
        {
            return zegoAVRoom.Call<float>("getPlaySoundLevel", userId);
        }

        public override void SetTestServer(string testServerIp, int testServerPort, bool enable)
        {
            zegoAVRoom.Call("setTestServer", testServerIp, testServerPort, enable);
        }

        public override void SetLogLevel(int level, string strLogDir)
        {
            zegoAVRoom.Call("setLogLevel", level, strLogDir);
        }

        public override void SetAuxData(AuxData auxData)
        {
            // Sent to the static delegate rather than the proxy, as the raw buffer plus its format
            // fields: length, sample rate, channels and bit depth.
            callbackDelegate.CallStatic("onAuxDataPrepared", auxData.BufferData, auxData.DataLength, auxData.SampleRate,
                auxData.NumChannels, auxData.BitDepth);
        }

        public override void onRecordDataPrepared(long requestCode, byte[] buffer, int bufferLength)
        {
            // Fetches the recorded bytes the Java side holds for this request code.
            var recordedData = callbackDelegate.CallStatic<byte[]>("onRecorderCallbackReturn", requestCode);

            // Null means nothing came back for the code, so the caller's buffer is left unchanged.
            if (recordedData == null)
            {
                LogUtil.logError(TAG, "onRecordDataPrepared, but excepted data not the received data");
                return;
            }
            else if (recordedData.Length != bufferLength)
            {
                // A length mismatch is only logged, and the copy still runs with the shorter
                // length.
                LogUtil.logWarning(TAG, "onRecordDataPrepared, but excepted data not the received data");
            }

            // Copies the smaller of the two sizes: with bufferLength 4096 and 3000 recorded bytes,
            // 3000 bytes are copied and the rest of buffer stays as it was.
            var len = Math.Min(bufferLength, recordedData.Length);
            System.Buffer.BlockCopy(recordedData, 0, buffer, 0, len);
        }
    }
}
