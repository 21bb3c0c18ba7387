using System;
using IM.Zego.AVRoom.Inner;
using IM.Zego.AVRoom.Utils;
using LitJson;
using UnityEngine;

namespace IM.Zego.AVRoom
{
    /// <summary>
    /// Scene component owning the voice room. The room is bound to this game object: the Java side
    /// sends its callbacks as Unity messages to the object by name, and each message is parsed here
    /// (its param is JSON) and handed to the handler set by setHandler, on the main thread.
    /// </summary>
    public class ZegoApiManager : MonoBehaviour
    {
        private static string TAG = "ZegoApiManager==>>>";

        private AZegoAVRoomEx zegoAV;
        private IZegoAVRoomCallback handler;

        /// <summary>
        /// The room is made on first use, bound to this object's name at that time.
        /// </summary>
        public IZegoAVRoom getZegoAV()
        {
            if (zegoAV == null)
            {
                // zegoAV is set only here. onRecorderCallback uses the field directly, so this
                // must have run before any recorder message arrives.
                zegoAV = new ZegoAVRoomAndroidImpl(gameObject);
            }
            return zegoAV;
        }

        /// <summary>
        /// May be null. Messages that arrive while no handler is set are logged and dropped, not
        /// queued for later.
        /// </summary>
        public void setHandler(IZegoAVRoomCallback handler)
        {
            this.handler = handler;
        }

        // Messages from the Java side; see each for its param.

        /// <summary>{"result":0,"roomKey":1234}, result 0 is success.</summary>
        public void onGetInResult(string param)
        {
            dispatch("onGetInResult", param, root => handler.OnGetInResult(getInt(root, "result"), getInt(root, "roomKey")));
        }

        /// <summary>{"result":0,"message":"hi","messageSeq":1}</summary>
        public void onSendBroadcastTextMsgResult(string param)
        {
            dispatch("onSendBroadcastTextMsgResult", param, root =>
                handler.OnSendBroadcastTextMsgResult(getInt(root, "result"), getString(root, "message"), getLong(root, "messageSeq")));
        }

        /// <summary>{"newUsers":[users],"leftUsers":[users]}</summary>
        public void onRoomUsersUpdate(string param)
        {
            dispatch("onRoomUsersUpdate", param, root =>
                handler.OnRoomUsersUpdate(getUsers(root, "newUsers"), getUsers(root, "leftUsers")));
        }

        /// <summary>{"users":[users]}</summary>
        public void onRoomUserUpdateAll(string param)
        {
            dispatch("onRoomUserUpdateAll", param, root => handler.OnRoomUserUpdateAll(getUsers(root, "users")));
        }

        /// <summary>{"userId":"1001","userName":"Bob","content":"hi","sendTime":1700000000000}</summary>
        public void onReceiveBroadcastTextMsg(string param)
        {
            dispatch("onReceiveBroadcastTextMsg", param, root =>
            {
                var msg = new TextMsg();
                msg.UserId = getString(root, "userId");
                msg.UserName = getString(root, "userName");
                msg.Content = getString(root, "content");
                msg.SendTime = getLong(root, "sendTime");
                handler.OnReceiveBroadcastTextMsg(msg);
            });
        }

        /// <summary>{"errorCode":1}</summary>
        public void onDisconnected(string param)
        {
            dispatch("onDisconnected", param, root => handler.OnDisconnected(getInt(root, "errorCode")));
        }

        /// <summary>{"errorCode":1,"description":"..."}</summary>
        public void onError(string param)
        {
            dispatch("onError", param, root => handler.OnError(getInt(root, "errorCode"), getString(root, "description")));
        }

        /// <summary>param unused</summary>
        public void onSelfBeginTalking(string param)
        {
            // param is ignored. Passing null makes dispatch parse an empty object.
            dispatch("onSelfBeginTalking", null, root => handler.OnSelfBeginTalking());
        }

        /// <summary>param unused</summary>
        public void onSelfKeepTalking(string param)
        {
            dispatch("onSelfKeepTalking", null, root => handler.OnSelfKeepTalking());
        }

        /// <summary>param unused</summary>
        public void onSelfEndTalking(string param)
        {
            dispatch("onSelfEndTalking", null, root => handler.OnSelfEndTalking());
        }

        /// <summary>the talking user, {"userId":"1001","userName":"Bob"}</summary>
        public void onOthersBeginTalking(string param)
        {
            // getUser throws when the param holds no user, so the handler is skipped and dispatch
            // logs the failure.
            dispatch("onOthersBeginTalking", param, root => handler.OnOthersBeginTalking(getUser(root)));
        }

        /// <summary>the talking user, {"userId":"1001","userName":"Bob"}</summary>
        public void onOthersKeepTalking(string param)
        {
            dispatch("onOthersKeepTalking", param, root => handler.OnOthersKeepTalking(getUser(root)));
        }

        /// <summary>the user, {"userId":"1001","userName":"Bob"}</summary>
        public void onOthersEndTalking(string param)
        {
            dispatch("onOthersEndTalking", param, root => handler.OnOthersEndTalking(getUser(root)));
        }

        /// <summary>{"reason":1,"message":"..."}</summary>
        public void onKickOut(string param)
        {
            dispatch("onKickOut", param, root => handler.OnKickOut(getInt(root, "reason"), getString(root, "message")));
        }

        /// <summary>
        /// {"requestCode":1,"dataLength":640,"sampleRate":16000,"numChannels":1,"bitDepth":16}: the
        /// bytes themselves are fetched from the room by request code.
        /// </summary>
        public void onRecorderCallback(string param)
        {
            dispatch("onRecorderCallback", param, root =>
            {
                var length = getInt(root, "dataLength");
                // A missing dataLength gives a zero-length buffer. A negative one throws here, and
                // the message is only logged.
                var buffer = new byte[length];
                // The room fills the buffer for this request code before the handler sees it.
                zegoAV.onRecordDataPrepared(getLong(root, "requestCode"), buffer, length);
                handler.OnRecorderCallback(new AuxData(buffer, length, getInt(root, "sampleRate"),
                    getInt(root, "numChannels"), getInt(root, "bitDepth")));
            });
        }

        /// <summary>{"deviceName":"microphone","errorCode":1}</summary>
        public void onDeviceError(string param)
        {
            dispatch("onDeviceError", param, root => handler.OnDeviceError(getString(root, "deviceName"), getInt(root, "errorCode")));
        }

        /// <summary>
        /// Drops the message when no handler is set. A null or empty param is parsed as {}, so
        /// every getter falls back to its default. Parse errors and exceptions thrown by the
        /// handler are both logged here and never leave the message call.
        /// </summary>
        private void dispatch(string method, string param, Action<JsonData> call)
        {
            if (handler == null)
            {
                LogUtil.logWarning(TAG, method + " dropped, no handler set");
                return;
            }

            try
            {
                call(JsonMapper.ToObject(string.IsNullOrEmpty(param) ? "{}" : param));
            }
            catch (Exception ex)
            {
                LogUtil.logError(TAG, method + " failed, param: " + param);
                LogUtil.logException(TAG, ex);
            }
        }

        /// <summary>
        /// A missing key gives an empty array rather than null.
        /// </summary>
        private static RoomUser[] getUsers(JsonData root, string name)
        {
            return root.ContainsKey(name) ? RoomUsersParser.parseUsers(root[name]) : new RoomUser[0];
        }

        private static RoomUser getUser(JsonData root)
        {
            var user = RoomUsersParser.parseUser(root);
            if (user == null)
            {
                throw new FormatException("no user in " + root.ToJson());
            }
            return user;
        }

        /// <summary>
        /// A missing key reads as 0, so a result or errorCode absent from the message looks the
        /// same as 0.
        /// </summary>
        private static int getInt(JsonData root, string name)
        {
            return root.ContainsKey(name) ? (int)root[name] : 0;
        }

        private static long getLong(JsonData root, string name)
        {
            return root.ContainsKey(name) ? (long)root[name] : 0;
        }

        private static string getString(JsonData root, string name)
        {
            // Both a missing key and a JSON null give null instead of throwing.
            return root.ContainsKey(name) && root[name] != null ? (string)root[name] : null;
        }
    }
}
