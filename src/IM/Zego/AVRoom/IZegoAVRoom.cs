using System;

namespace IM.Zego.AVRoom
{
    /// <summary>
    /// Platform-neutral contract for a voice room; callers go through this type and each platform
    /// supplies the bridging.
    /// </summary>
    public abstract class IZegoAVRoom
    {
        /// <summary>
        /// Init AVRoom, you should call this in first step
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="appSignature"></param>
        /// <returns></returns>
        public abstract int Init(int appId, byte[] appSignature);

        /// <summary>
        /// Get In Room (you should call this until the got room connected)
        /// </summary>
        /// <param name="roomKey"></param>
        /// <param name="userId"></param>
        /// <param name="userName"></param>
        /// <returns>
        /// true - success, you could got the connected status in the callback onRoomStateChanged()
        /// false - failed
        /// </returns>
        public abstract bool GetInRoom(int roomKey, string userId, string userName);

        /// <summary>
        /// Leave room
        /// </summary>
        public abstract void LeaveRoom();

        /// <summary>
        /// Get the room users
        /// </summary>
        /// <returns>RoomUser array</returns>
        public abstract RoomUser[] GetRoomUsers();

        /// <summary>
        /// Get room key
        /// </summary>
        /// <returns>roomkey</returns>
        public abstract int GetRoomKey();

        /// <summary>
        /// open/close speaker
        /// </summary>
        /// <param name="openSpeaker">true-open, false-close</param>
        public abstract void EnableSpeaker(bool openSpeaker);

        /// <summary>
        /// mute/unmute user
        /// </summary>
        /// <param name="enableMute">true-mute, false-unmute</param>
        public abstract void EnableMute(bool enableMute);

        /// <summary>
        /// Switch the audio device to bluetooth headset
        /// </summary>
        /// <param name="bluetoothOn"></param>
        public abstract void SetBluetoothOn(bool bluetoothOn);

        /// <summary>
        /// Get the speaker state
        /// </summary>
        /// <returns>true-open, false-close</returns>
        public abstract bool GetSpeakerState();

        /// <summary>
        /// open/close microphone
        /// </summary>
        /// <param name="enableMic">true-open, false-close</param>
        public abstract void EnableMic(bool enableMic);

        /// <summary>
        /// Get microphone state
        /// </summary>
        /// <returns>true-open, false-close</returns>
        public abstract bool GetMicState();

        /// <summary>
        /// Get audio state
        /// </summary>
        /// <returns></returns>
        public abstract AudioState GetAudioState();

        /// <summary>
        /// Send broadcast text message
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public abstract long SendBroadcastTextMsg(String message);

        /// <summary>
        /// Re-Get In Room (if the room is evicted by SDK because of network disconnect for long time, you could call this to re-get in the room)
        /// </summary>
        public abstract void ReGetInRoom();

        /// <summary>
        /// Pause Audio (when your application is going to background, it's better to call this to release audio resource)
        /// </summary>
        public abstract void PauseAudio();

        /// <summary>
        /// Resume Audio (when your application is revert to foreground, call this to resume Audio resource)
        /// </summary>
        public abstract void ResumeAudio();

        /// <summary>
        /// Enable Aux (When you need to play music, please call this api first. And you should customize the music data by implement IZegoAuxCallback)
        /// </summary>
        /// <param name="enableAux"></param>
        public abstract void EnableAux(bool enableAux);

        /// <summary>
        /// Enable recorder (When you need to capture the out put data of SDK, please call this api first. And you should customize how to use the recording data in the callback IZegoRecorderCallback)
        /// </summary>
        /// <param name="enableRecorder"></param>
        public abstract void EnableRecorder(bool enableRecorder);

        /// <summary>
        /// Set the Aux (when you need to play music, you could set the volume of Aux with this api) Notice: Before you call this api, you should open Aux by calling enableAux(true);
        /// </summary>
        /// <param name="volume">0: mute, 100: max volume</param>
        public abstract void SetAuxVolume(int volume);

        /// <summary>
        /// Set the playing volume
        /// </summary>
        /// <param name="volume">0: mute, 100: max volume</param>
        public abstract void SetPlayVolume(int volume);

        /// <summary>
        /// Get the volume of audio capture
        /// </summary>
        /// <returns>The volume of audio capture</returns>
        public abstract float GetCaptureSoundLevel();

        /// <summary>
        /// Get the volume of playing audio
        /// </summary>
        /// <param name="userId"></param>
        /// <returns>The volume of audio playing</returns>
        public abstract float GetPlaySoundLevel(string userId);

        /// <summary>
        /// Set the test server before  connected to room
        /// </summary>
        /// <param name="testServerIp"></param>
        /// <param name="testServerPort"></param>
        /// <param name="enable"></param>
        public abstract void SetTestServer(string testServerIp, int testServerPort, bool enable);

        /// <summary>
        /// Set debug or log info on or not
        /// </summary>
        /// <param name="level">0: log error, 1, info, 2 debug</param>
        /// <param name="strLogDir"></param>
        /// <remark>Don't call it in main thread to avoid block the main thread. Strongly recommed calling it in the begining of your program</remark>
        public abstract void SetLogLevel(int level, String strLogDir);

        /// <summary>
        /// Set the Aux (when you need to play music, you could set the data of Aux with this api) Notice: Before you call this api, you should open Aux by calling enableAux(true);
        /// </summary>
        /// <param name="data"></param>
        public abstract void SetAuxData(AuxData data);
    }
}
