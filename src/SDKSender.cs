/*
 * Static facade the game calls to reach the SDK: each method delegates to the one implementation
 * installed by SetSenderImpl and has a fallback when none is installed (an empty string, false,
 * -1, a pending pay result or a logout event). Login and session checks also read the state that
 * SDKReceiver keeps from SDK callbacks.
 */
using UnityEngine;

public static class SDKSender
{
    /// <summary>
    /// Null until SetSenderImpl runs; each method after SetSenderImpl checks it first.
    /// </summary>
    private static SDKSenderImplInterface senderImpl = null;

    public static void SetSenderImpl(SDKSenderImplInterface impl)
    {
        senderImpl = impl;
    }

    /// <summary>
    /// 开发商SDK类型
    /// </summary>
    public static string GetSDKType()
    {
		if (senderImpl == null)
			return string.Empty;
        return senderImpl.GetSDKType();
    }

    public static bool InitSDK()
    {
		if (senderImpl == null)
			return false;
        
        return senderImpl.InitSDK();
    }

    public static void ShowLogin(bool keepLoginToken)
    {
		if (senderImpl == null) {
			Log.Error("SDK:ShowLogin, keepLoginToke={0}, senderImpl=null", keepLoginToken);
			return;
		}

        // The keep flag must be set before PrepareRelogin, since the next OnLogin reads it to
        // decide whether the returned token gets a timestamp.
        SDKReceiver.SetLoginTokenKeep(keepLoginToken);
        
        // PrepareRelogin returns true only when no timestamped token exists or the token is older
        // than 20 seconds, and it clears the token in that case; a fresh token suppresses the
        // login view.
        if (SDKReceiver.PrepareRelogin())
        {
            Log.Logic("SDK:ShowLogin");
            senderImpl.ShowLogin();
        }
        else
        {
            Log.Error("SDK:Not login");
        }
    }
    public static void ShowUserCenter()
    {
		if (senderImpl == null)
			return;
        
        senderImpl.ShowUserCenter();
    }

    public static void ShowPay(string moneyAmount,
                               string productName,
                               string productId,
                               string appName,
                               string appUserName,
                               string appUserId,
                               string cpInfo,
                               string appUserLevel,
                               string serverId,
                               string appExt1)
    {
		Log.Warning("[HJ SDK] senderImpl: " + senderImpl);
        if (senderImpl == null) {
            // With no implementation installed, the purchase is reported as pending with an empty
            // parameter.
            SDKReceiver.OnPayPending(string.Empty);
            return;
        }
        // This string is built only for the log below; the implementation receives the separate
        // fields, and appExt1 appears here under the key orderNum.
        string paramStr = "{\"moneyAmount\":\"" + moneyAmount + "\"," +
                              "\"productId\":\"" + productId + "\"," +
                              "\"productName\":\"" + productName + "\"," +
                              "\"appName\":\"" + appName + "\"," +
                              "\"appUserName\":\"" + appUserName + "\"," +
                              "\"appUserId\":\"" + appUserId + "\"," +
                              "\"cpInfo\":\"" + cpInfo + "\"," +
                              "\"appUserLevel\":\"" + appUserLevel + "\"," +
                              "\"orderNum\":\"" + appExt1 + "\"," +
                              "\"serverId\":\"" + serverId + "\"}";

        Log.Warning("[HJ SDK] jsonParamjsonParamjsonParamjsonParam: {0}", paramStr);

        senderImpl.ShowPay(moneyAmount,
                           productName,
                           productId,
                           appName,
                           appUserName,
                           appUserId,
                           cpInfo,
                           appUserLevel,
                           serverId,
                           appExt1);
    }

    public static void Logout()
    {
        if (senderImpl == null) {
            // With no implementation installed, logout is signalled to Lua directly instead of
            // through the SDK callback path.
            LuaFunSet.FireEvent("SDKUserLogout");
        }
        else {
            senderImpl.Logout();
        }
    }

    public static int GetLoginState()
    {
        if (senderImpl == null) return -1;
        return senderImpl.GetLoginState();
    }

    /// <summary>
    /// Without an implementation the session counts as valid; otherwise it is invalid once
    /// SDKReceiver marks it, or once a positive life span has passed since the last login tick. For
    /// example, with the default 21600 seconds, a login at time 100 stays valid until 21700.
    /// </summary>
    public static bool IsSessionVaild()
    {
        if (senderImpl == null) return true;

        if (SDKReceiver.IsSessionInvaildMarked()) {
            return false;
        }

        float lifeSpan = senderImpl.GetSessionLife();
        if (lifeSpan > 0f)
        {
            float delta = Time.realtimeSinceStartup -
                SDKReceiver.GetSessionTick();
            if (delta > lifeSpan)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            // Not cared, everything is return OK.
            return true;
        }
    }

    public static string GetSDKParam(string paramType)
    {
		if (senderImpl == null)
			return string.Empty;
        
        return senderImpl.GetSDKParam(paramType);
    }

	public static void SendSDKCommand(string command, string param)
	{
        if (senderImpl == null) return;
        senderImpl.SendSDKCommand(command, param);
	}
}
