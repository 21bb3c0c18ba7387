namespace IM.Zego.AVRoom
{
    /// <summary>
    /// Room events, delivered on the main thread by ZegoApiManager.
    /// </summary>
    public interface IZegoAVRoomCallback
    {
        /// <summary>
        /// result is 0 on success. roomKey reads as 0 when the message lacks it.
        /// </summary>
        void OnGetInResult(int result, int roomKey);

        void OnSendBroadcastTextMsgResult(int result, string message, long messageSeq);

        /// <summary>
        /// Either array is empty when its key is missing from the message.
        /// </summary>
        void OnRoomUsersUpdate(RoomUser[] newUsers, RoomUser[] leftUsers);

        void OnRoomUserUpdateAll(RoomUser[] users);

        void OnReceiveBroadcastTextMsg(TextMsg message);

        void OnDisconnected(int errorCode);

        void OnError(int errorCode, string description);

        void OnSelfBeginTalking();

        void OnSelfKeepTalking();

        void OnSelfEndTalking();

        /// <summary>
        /// A message that names no user is logged and dropped, so this is never called without one.
        /// </summary>
        void OnOthersBeginTalking(RoomUser talkingUser);

        void OnOthersKeepTalking(RoomUser talkingUser);

        void OnOthersEndTalking(RoomUser talkingUser);

        void OnKickOut(int reason, string message);

        void OnRecorderCallback(AuxData data);

        void OnDeviceError(string deviceName, int errorCode);
    }
}
