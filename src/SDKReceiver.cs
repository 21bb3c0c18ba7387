using UnityEngine;

public static class SDKReceiver
{
    private static string initParam = string.Empty;

    private const string OFFLINE_LOGIN_PARAM = "OFFLINE";
    // login token is valid for 20sec to recvRsp.
    private const float LOGIN_PARAM_LIFE = 20f;

    // login token should backup when recover login view.
    private static string loginToken = OFFLINE_LOGIN_PARAM;
    /// <summary>
    /// OnLogin sets this back to true, so SetLoginTokenKeep(false) affects only the next successful
    /// login.
    /// </summary>
    private static bool keepLoginToken = true;
    // login token time tick, ready to expire.
    private static float loginTokenTick = float.MinValue;

    // session is valid by sdk, if sdkSessionInvaild is true, when switch 
    // account then switch back, login to server whatever.
    private static float sdkSessionTick = float.MinValue;
    /// <summary>
    /// Starts true, so IsSessionVaild reports false until the first successful login.
    /// </summary>
    private static bool sdkSessionInvaild = true;

    private static bool isSDKReady = false;

    public static string SDK_INIT_SUCCESS = "success";
    public static string SDK_INIT_FAILED = "failed";

    #region Received from sdkSender.

    public static void OnLogin(string param)
    {
        // A null param throws here. Only an empty one counts as a failed login.
        if (param.Length > 0)
        {
            // login success
            loginToken = param;
            if (keepLoginToken)
            {
                loginTokenTick = Time.realtimeSinceStartup;
            }
            else
            {
                // float.MinValue makes PrepareRelogin treat the token as expired. The next
                // ShowLogin then clears it.
                loginTokenTick = float.MinValue;
            }

            keepLoginToken = true;

            sdkSessionTick = Time.realtimeSinceStartup;
            sdkSessionInvaild = false;

            // 处理事件
            LuaFunSet.FireEvent("SDKUserLogin");
            SDKSender.SendSDKCommand("EventPoint", "GAME_LOGIN_OK");
        }
        else
        {
            // login failed
            clearLoginParam();
            // This runs after clearLoginParam, so a failed login leaves an empty token rather than
            // OFFLINE.
            loginToken = string.Empty;
        }
    }

    private static void clearLoginParam()
    {
        loginToken = SDKReceiver.OFFLINE_LOGIN_PARAM;
        loginTokenTick = float.MinValue;
        sdkSessionInvaild = true;
        sdkSessionTick = float.MinValue;
    }

    /// If keepLoginToken is true, then login token would be saved.
    /// Before requesting login, using PrepareRelogin to check if login token was gone.
    public static void SetLoginTokenKeep(bool value)
    {
        SDKReceiver.keepLoginToken = value;
    }
    /// Call sdk ShowLogin only or Login by token if this function return true.
    public static bool PrepareRelogin()
    {
        // Returns true when there is no tick or the token is older than 20 s. Example: tick 100,
        // now 125, age 25 > 20, so it is cleared and true is returned.
        if (loginTokenTick <= 0 ||
            Time.realtimeSinceStartup - loginTokenTick > LOGIN_PARAM_LIFE)
        {
            clearLoginParam();
            return true;
        }
        else
        {
            return false;
        }
    }

    public static void MarkSessionInvaild()
    {
        sdkSessionInvaild = true;
    }
    public static bool IsSessionInvaildMarked()
    {
        return sdkSessionInvaild;
    }
    public static float GetSessionTick()
    {
        return sdkSessionTick;
    }

    /// <summary>
    /// Clearing resets only the token and its tick. Session state is left as it is.
    /// </summary>
    public static string GetLoginToken(bool clearLoginToken)
    {
        var token = loginToken;
        if (clearLoginToken)
        {
            loginToken = OFFLINE_LOGIN_PARAM;
            loginTokenTick = float.MinValue;
        }
        return token;
    }

    public static void OnLogout(string param, bool gameLogout = true)
    {
        // Logout is complete after this callback, treat session invaild.
        clearLoginParam();
        if (gameLogout)
        {
            LuaFunSet.FireEvent("SDKUserLogout");
        }
        
        LuaFunSet.FireEvent("SDKGameLogout");
    }

    public static void OnPayPending(string param)
    {
        LuaFunSet.FireEvent("RechargePending", param);
    }

    public static void OnPayFailed(string param)
    {
        LuaFunSet.FireEvent("RechargeFailed", param);
    }

    public static void OnSDKInitialized(string param)
    {
        initParam = param;

        // Any value except "failed" marks the SDK ready, an empty param included.
        if (initParam != SDK_INIT_FAILED)
        {
            // Notify sdk init success.
            isSDKReady = true;
            SDKSender.SendSDKCommand("EventPoint", "GAME_INIT_FIN");
        }
        else
        {
            // notify sdk init failed.
            isSDKReady = false;
        }
    }

    public static void OnExitApp(string param)
    {
        LuaFunSet.FireEvent("ApplicationExit", param);
    }

    #endregion

    #region 游戏SDK引擎用响应函数
    public static bool IsSDKReady()
    {
        return isSDKReady;
    }
    public static string GetInitParam()
    {
        return initParam;
    }

    public static bool IsGuestMode()
    {
        return false;
    }

    public static string GetSdkAccountName()
    {
        return string.Empty;
    }
    #endregion 游戏SDK引擎用响应函数
}
