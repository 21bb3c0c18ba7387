/*
 * Development SDK backend that simulates SDK replies by sending messages to a fixed GameObject
 * path with Unity SendMessage. Init reports success at once and logout reports a logoff; login and
 * pay send no reply, and commands only store or log their parameter.
 */
using UnityEngine;

public class SDKSender_Dev : SDKSenderImplInterface {

    private const string SDK_TYPE_NAME = "DEV_MAYDAY";

	private const string CALLBACK_GAMEOBJECT_NAME = "_ROOT/_MANAGER/_SDK_MANAGER";

    private bool justLogout = false;

    private string payCallbackAddress = string.Empty;
    /// <summary>
    /// Looks up the callback object on every call; when the object is absent the message is
    /// dropped, and DontRequireReceiver stops Unity from reporting an error when no component
    /// handles the name.
    /// </summary>
    private void sendSdkMessage(string funcName, string param)
    {
        GameObject objSdkCallback = GameObjectHelper.Find(CALLBACK_GAMEOBJECT_NAME);
        if (null != objSdkCallback)
        {
            objSdkCallback.SendMessage(funcName, param, SendMessageOptions.DontRequireReceiver);
        }
    }

    #region Implementation of SDKSenderImplInterface

    public override string GetSDKType()
    {
        return SDK_TYPE_NAME;
    }

    public override bool InitSDK()
    {
        // Because SendMessage calls receivers synchronously, OnSDKInitialized runs before this
        // method returns true, provided the callback object exists.
        this.sendSdkMessage("Dev_SDKInit", "success");
        return true;
    }

	public override void ShowLogin() {
		GameObject objSdkCallback = GameObjectHelper.Find(CALLBACK_GAMEOBJECT_NAME);
        if (null != objSdkCallback)
        {
            // Only clears justLogout; no login reply is sent, so SDKReceiver.OnLogin runs only
            // when a Dev_Login message arrives.
            this.justLogout = false;
        }
    }

    public override void ShowPay(string moneyAmount,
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

        // The JSON is only logged; no pay result message follows, so neither OnPayPending nor
        // OnPayFailed fires from this path.
        Log.Warning("{0}", paramStr);

        GameObject objSdkCallback = GameObjectHelper.Find(CALLBACK_GAMEOBJECT_NAME);
        if (null != objSdkCallback)
        {
        }
    }

    public override void Logout()
    {
        // Sets justLogout, then sends Dev_Logoff, which reaches SDKReceiver.OnLogout with
        // gameLogout true and clears the login state.
        this.justLogout = true;

        this.sendSdkMessage("Dev_Logoff", string.Empty);
    }

    public override int GetSessionLife() {
        return 3600*6;
    }

    public override void SendSDKCommand(string command, string param) {
        if( "SetGameServerAddress" == command ) {
            this.payCallbackAddress = param;
        }
        else if( command == "DoExit" )
        {
            Log.Error("DoExit:{0}", param);  
        }
        else if (command == "ShowExitGameView") 
        {
            Log.Error("Show Exit Game View:{0}", param);
        }
    }

    public override string GetSDKParam(string paramType) {
        string ret = string.Empty;

        // A null paramType throws here because Equals is called on it; unknown keys return an
        // empty string, and sdkExitGame also returns empty because its flag is fixed to false.
        if( paramType.Equals("CPSID") ) {
            ret = "0";
        }
        else if( paramType.Equals("GAMEID") ) {
            ret = GlobeVar.v2GameId;
        }
        else if (paramType.Equals("CAPS")) {
            ret = string.Empty;
        }
        else if (paramType.Equals("sdkExitGame")) {
            bool showExitGame = false;
            if (showExitGame) ret = "true";
        }

        return ret;
    }

    #endregion Implementation of SDKSenderImplInterface

}
