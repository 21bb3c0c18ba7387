/*
 * Receives messages that Unity SendMessage delivers by method name to this component and forwards
 * each one to the matching SDKReceiver handler; SDKConfig adds this component to its own object.
 */
using UnityEngine;

public class SDKReceiver_Dev : MonoBehaviour
{
    #region Message From SDK for Unity
    private void Dev_Login(string param)
    {
        SDKReceiver.OnLogin(param);
    }

	private void Dev_Login_Failed() {
		SDKReceiver.OnLogin(string.Empty);
	}

    private void Dev_Logoff()
    {
        SDKReceiver.OnLogout(string.Empty);
    }

    private void Dev_PayResult(string param)
    {
        // int.Parse throws on text that is not a number; a positive code counts as pending, and
        // zero or a negative code counts as failed.
        int errorCode = int.Parse(param);
        if (errorCode > 0)
            SDKReceiver.OnPayPending(param);
        else
            SDKReceiver.OnPayFailed(param);
    }

    private void Dev_SDKInit(string param)
    {
        SDKReceiver.OnSDKInitialized(param);
    }

    private void Dev_ExitApp(string param)
    {
        SDKReceiver.OnExitApp(param);
    }
    #endregion Message From SDK for Unity

    // Update is called once per frame
    void Update()
    {

    }

}
