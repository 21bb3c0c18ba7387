/*
 * Base class for an SDK backend used by SDKSender: subclasses must supply the abstract members,
 * while the virtual ones default to doing nothing or returning fixed values.
 */
using UnityEngine;

public abstract class SDKSenderImplInterface
{
    public abstract string GetSDKType();
    public abstract bool InitSDK();
    public abstract void ShowLogin();
    public virtual void ShowUserCenter(){}

    public abstract void ShowPay(string moneyAmount,
                                 string productName,
                                 string productId,
                                 string appName,
                                 string appUserName,
                                 string appUserId,
                                 string cpInfo,
                                 string appUserLevel,
                                 string serverId,
                                 string appExt1);

    public abstract void Logout();

    /// <summary>
    /// Reports state 1 by default; SDKSender returns -1 itself when no implementation is installed.
    /// </summary>
    public virtual int GetLoginState() { return 1; }
    /// <summary>
    /// The value is in seconds, 21600; SDKSender.IsSessionVaild compares it with elapsed realtime
    /// and skips the expiry check when it is zero or negative.
    /// </summary>
    public virtual int GetSessionLife() { return 3600 * 6; }	// Six hours is default session life.

	public virtual string GetSDKParam(string paramType) { return string.Empty; }

    /// <summary>
    /// Send command to SDK.
    /// </summary>
    /// <param name="command">
    /// Command name.
    /// </param>
    /// <param name="param">
    /// Parameter(s) be sent.
    /// </param>
    public virtual void SendSDKCommand(string command, string param) { }
}
