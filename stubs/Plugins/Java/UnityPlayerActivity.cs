// Stand-in for the game's Android activity (com.unity3d.player.UnityPlayerActivity, reached as
// UnityPlayer.currentActivity): WeChat and QQ sign-in answered with generated tokens, WeChat Pay
// and Alipay answered unpaid, user info, quit and restart. Answers go back as the Java side sends
// them, through UnitySendMessage to the game's LoginManager and PayManager objects.
using System;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayerActivity
    {
        /// <summary>
        /// Names of the objects the answers go to: those the boot scene gives them.
        /// </summary>
        public static string LoginReceiver = "LoginManager";
        public static string PayReceiver = "PayManager";

        /// <summary>
        /// Set by restartApp, which quits: the host may start the game again when it sees it.
        /// </summary>
        public static bool RestartRequested;

        private static readonly System.Random random = new System.Random();

        private string weChatAppId;
        private string qqAppId;
        private string qqOpenId;

        public bool InitWeChat(string appId)
        {
            weChatAppId = appId;
            return !string.IsNullOrEmpty(appId);
        }

        /// <summary>
        /// The user agrees at once: WeChat hands back an authorization code, which the game trades
        /// for a token.
        /// </summary>
        public void LoginWeChat()
        {
            if (weChatAppId == null)
            {
                Debug.LogWarning("LoginWeChat before InitWeChat");
                return;
            }
            UnityPlayer.UnitySendMessage(LoginReceiver, "GetAccessToken", RandomToken(32));
        }

        public bool QQInit(string appId)
        {
            qqAppId = appId;
            return !string.IsNullOrEmpty(appId);
        }

        /// <summary>
        /// The user agrees at once: QQ hands back a new openid and access token as JSON.
        /// </summary>
        public void QQLogin()
        {
            if (qqAppId == null)
            {
                Debug.LogWarning("QQLogin before QQInit");
                return;
            }
            qqOpenId = RandomToken(32);
            string json = "{\"ret\":0,\"openid\":\"" + qqOpenId + "\",\"access_token\":\"" + RandomToken(32)
                + "\",\"expires_in\":7776000}";
            UnityPlayer.UnitySendMessage(LoginReceiver, "QQComplete", json);
        }

        public void QQLogOut()
        {
            qqOpenId = null;
        }

        /// <summary>
        /// The signed-in QQ user's profile as JSON; ret 100030 when no one is signed in.
        /// </summary>
        public void GetUserInfo()
        {
            string json;
            if (qqOpenId == null)
            {
                json = "{\"ret\":100030,\"msg\":\"not signed in\"}";
            }
            else
            {
                json = "{\"ret\":0,\"msg\":\"\",\"nickname\":\"QQ" + qqOpenId.Substring(0, 6) + "\",\"gender\":\"\",\"figureurl_qq_1\":\"\"}";
            }
            UnityPlayer.UnitySendMessage(LoginReceiver, "UserInfoReturn", json);
        }

        public void WXPay(string appID, string partnerid, string prepayid, string package, string noncestr, string timestamp, string sign)
        {
            Debug.Log("WXPay " + prepayid + ": no payment service, answered unpaid");
            UnityPlayer.UnitySendMessage(PayReceiver, "PayReturn", "0");
        }

        public void StartAliPayView(string orderInfo)
        {
            Debug.Log("StartAliPayView: no payment service, answered unpaid");
            UnityPlayer.UnitySendMessage(PayReceiver, "PayReturn", "0");
        }

        public void quitApp()
        {
            Debug.Log("quitApp");
            Application.Quit();
        }

        public void restartApp()
        {
            Debug.Log("restartApp");
            RestartRequested = true;
            Application.Quit();
        }

        private static string RandomToken(int length)
        {
            const string chars = "0123456789ABCDEF";
            char[] token = new char[length];
            lock (random)
            {
                for (int i = 0; i < length; i++)
                {
                    token[i] = chars[random.Next(chars.Length)];
                }
            }
            return new string(token);
        }
    }
}
