/*
 * Drives WeChat and QQ sign-in on Android by calling methods on the current Unity activity, and
 * turns results passed into its public string-taking methods into Lua events. Start must run
 * before any other call, because it fetches the activity object that every native call goes
 * through. For QQ, QQComplete parses a JSON token and forwards it as a LoginCheck event. For
 * WeChat, ProcessGetAccessTokenResult parses an OAuth token reply and keeps the access token,
 * refresh token and openid in fields that IsExpireAccessToken and RefreshAccessToken later reuse.
 * The four endpoint URLs are fields that setters can replace, and each request appends its query
 * string straight onto one of them.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Field names match the JSON keys of the QQ login result so JsonUtility can fill them; other keys
/// in the payload are ignored.
/// </summary>
[Serializable]
public class QQTokenInfo {
	public string access_token;
	public string openid;
}

public class LoginManager : MonoBehaviourSingleton<LoginManager>
{
    /// <summary>
    /// Set only from the bool that the native init methods return; LoginWx, LoginQQ and QQLogOut do
    /// nothing while the matching flag is false.
    /// </summary>
    private bool isWxInit = false;
    private bool isQQInit = false;

    /// <summary>
    /// Both stay null until Start runs, so calling any Init, Login or GetUserData method earlier
    /// throws a NullReferenceException.
    /// </summary>
    private AndroidJavaClass unityPlayerClass;
    private AndroidJavaObject currentActivity;

    //appID
	private string wxAppID = string.Empty;
    //appSecret
	private string wxAppSecret = string.Empty;
    //acces_token
	private string accessToken = string.Empty;
    //refresh_token
	private string refreshToken = string.Empty;
    //openid
	private string openId = string.Empty;

    /// <summary>
    /// Reused across replies: FromJsonOverwrite replaces only the fields present in each new JSON,
    /// so keys missing from a later reply keep their earlier values.
    /// </summary>
    private WXTokenInfo wxinfo;
	private QQTokenInfo qqinfo;

	//访问access_token
	private string assTokenUrl = "https://api.weixin.qq.com/sns/oauth2/access_token?";
	//验证access_token是否有效
	private string expireUrl = "https://api.weixin.qq.com/sns/auth?";
	//刷新或续期access_token
	private string refreshUrl = "https://api.weixin.qq.com/sns/oauth2/refresh_token?";
	// 获取用户个人信息
	private string userInfoUrl = "https://api.weixin.qq.com/sns/userinfo?";

	// Use this for initialization
	void Start () {
        isWxInit = false;
        isQQInit = false;
        // The activity is taken from the UnityPlayer class once, and the token holders are created
        // here, before any reply can be parsed into them.
        unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject> ("currentActivity");
		wxinfo = new WXTokenInfo ();
		qqinfo = new QQTokenInfo ();

    }
    /// <summary>
    /// 初始化微信
    /// </summary>
    /// <param name="appID">微信分配的应用ID</param>
    public void InitWx(string appID,string appSecret)
	{
        // The secret is not passed to the native side; it is kept only for the token query built
        // in GetAccessToken.
        wxAppSecret = appSecret;
        wxAppID = appID;
        //接收一个参数
        isWxInit = currentActivity.Call<bool>("InitWeChat", wxAppID);
    }
    /// <summary>
    /// 微信登录
    /// </summary>
    public void LoginWx()
    {
        // Does nothing without a successful InitWx, and no result is returned here.
        if (isWxInit)
        {
            currentActivity.Call("LoginWeChat");
        }
    }
    /// <summary>
    /// 初始化QQ登录
    /// </summary>
    /// <param name="appID">QQ分配的应用ID</param>
    public void InitQQ(string appID)
    {
        // Unlike InitWx, the app ID is not kept on the C# side; only the native call's success
        // flag is.
        isQQInit = currentActivity.Call<bool>("QQInit", appID);
    }
    /// <summary>
    /// QQ登录
    /// </summary>
	public void LoginQQ()
    {
        if (isQQInit)
        {
            currentActivity.Call("QQLogin");
        }
    }

	public void QQLogOut()
	{
		if (isQQInit)
			currentActivity.Call ("QQLogOut");
	}

    //-----------Common
    //设置验证access_token_url
	public void SetAssUrl(string assurl)
    {
		// Queries are appended directly after the stored URL, so a replacement must end in '?' or
		// '&': a base ending in '?' becomes
		// base?appid=ID&secret=S&code=C&grant_type=authorization_code.
		this.assTokenUrl = assurl;
    }
    //设置验证使用有效期URl
	public void SetExpireUrl(string expurl)
    {
		this.expireUrl = expurl;
    }
    //设置刷新access_token_url
	public void SetRefUrl(string refurl)
    {
		this.refreshUrl = refurl;
    }
    //设置用户信息_url
	public void SetUseUrl(string useurl)
    {
		this.userInfoUrl = useurl;
    }

    public void WXInfo(string info)
    {
    }

    public void WXError(string error)
    {
    }

    public void QQInfo(string info)
    {
    }
    public void QQError(string error)
    {
    }

	protected override void OnDestroyEx()
	{
		
	}
    /// <summary>
    /// 登录成功返回值，json格式
    /// </summary>
    public void QQComplete(string values)
    {
        // Example: {"access_token":"A","openid":"B"} fires LoginCheck with the QQ login type, "A"
        // and "B"; a payload lacking one of these keys reuses the previous value.
        JsonUtility.FromJsonOverwrite(values, this.qqinfo);
        LuaFunSet.FireEvent("LoginCheck", (int)GameEnum.LoginType.LOGIN_QQ, this.qqinfo.access_token, this.qqinfo.openid);
    }

    /// <summary>
    /// 手机上没有安装QQ请求QQAPI接口失败时发送事件
    /// </summary>
    public void NotInstallQQ(string values)
    {
        // The string argument is not used; only a fixed error code goes to Lua.
        LuaFunSet.FireEvent("ShowRetOSD", (int)GameEnum.ErrorCodeType.ERRORCODE_NOT_INSTALL_QQ);
    }

    /// <summary>
    /// 手机上没有安装微信请求API接口失败时发送事件
    /// </summary>
    public void NotInstallWX(string values)
    {
        LuaFunSet.FireEvent("ShowRetOSD", (int)GameEnum.ErrorCodeType.ERRORCODE_NOT_INSTALL_WX);
    }

    public void SetWxIcon(string values)
    {
        LuaFunSet.FireEvent("SetWxIcon", values);
    }

    public void SetQQIcon(string values)
    {
        LuaFunSet.FireEvent("SetQQIcon", values);
    }

    public void GetUserData()
    {
		currentActivity.Call ("GetUserInfo");
    }
    public void UserInfoReturn(string info)
    {
        // Forwards the raw string under the same UserInfoShow event that GetUserInfo fires with an
        // HTTP body, so one Lua handler receives both.
        LuaFunSet.FireEvent("UserInfoShow", info);
    }

	/// <summary>
    /// 通过code获取access_token
    /// </summary>
    /// <param name="code">code</param>
	private void GetAccessToken(string code)
    {
		string assurl = assTokenUrl + "appid=" + wxAppID + "&secret=" + wxAppSecret + "&code=" + code + "&grant_type=authorization_code";
        // The reply body goes to ProcessGetAccessTokenResult, which also handles replies from
        // RefreshAccessToken.
        DownloadManager.Ins.Get(assurl, (handler, error, _url) =>
        {
            ProcessGetAccessTokenResult (handler.text);
        });
    }
    /// <summary>
    /// 解析返回结果中access_token，openid，refresh_token
    /// </summary>
    /// <param name="response">返回结果</param>
	public void ProcessGetAccessTokenResult(string response)
    {
        // A reply that passes ValidateSuccess overwrites all three stored tokens, which
        // IsExpireAccessToken and RefreshAccessToken use next; an access token equal to "none" is
        // stored but fires no LoginCheck.
        if (ValidateSuccess(response))
        {
            JsonUtility.FromJsonOverwrite(response, wxinfo);
            accessToken = wxinfo.access_token;
            openId = wxinfo.openid;
            refreshToken = wxinfo.refresh_token;
            if (!"none".Equals(accessToken))
            {
                LuaFunSet.FireEvent("LoginCheck", (int)GameEnum.LoginType.LOGIN_WECHAT, accessToken, openId);
            }

        }
        else
        {
            LuaFunSet.FireEvent("ShowOSD", "授权失败");
        }

    }

    /// <summary>
    /// 验证access_token是否有效，有效则获取用户个人信息，否则刷新access_token
    /// </summary>
    public void IsExpireAccessToken()
    {
		// The local name hides the field, hence this.expireUrl on the right. A valid token leads
		// to GetUserInfo; otherwise RefreshAccessToken runs, and its reply goes back through
		// ProcessGetAccessTokenResult, which fires LoginCheck again.
		string expireUrl = this.expireUrl + "access_token=" + this.accessToken + "&openid=" + this.openId;
        DownloadManager.Ins.Get(expireUrl, (handler, error, _url) =>
        {
            string response = handler.text;
            if (ValidateSuccess(response))
            {
                GetUserInfo(accessToken, openId);
            }
            else
            {
                RefreshAccessToken(refreshToken);
            }
        });
    }

    private bool ValidateSuccess(string response)
    {
        string sMsg = "errmsg";
        // This is a substring test, not JSON parsing: a body without "errcode" passes, as does
        // {"errcode":0,"errmsg":"ok"}, while {"errcode":40001,"errmsg":"x"} fails. Spacing
        // matters, so "errmsg": "ok" with a space after the colon fails.
        return !response.Contains("errcode") || response.Contains("\"" + sMsg + "\":\"ok\"");
    }

    /// <summary>
    /// 刷新或续期access_token使用
    /// </summary>
    /// <param name="refreshToken">refresh_token</param>
    private void RefreshAccessToken(string refreshToken)
    {
		// The parameter hides the refreshToken field, and callers pass the stored one. Only a
		// transport error shows this message; an error body still goes to
		// ProcessGetAccessTokenResult, which shows its own.
		string refreshTokenUrl = this.refreshUrl + "appid=" + this.wxAppID + "&grant_type=refresh_token&refresh_token=" + refreshToken;
        DownloadManager.Ins.Get(refreshTokenUrl, (handler, error, _url) =>
        {
            string response = handler.text;
            if (!String.IsNullOrEmpty(error))
            {
                LuaFunSet.FireEvent("ShowOSD", "微信请求刷新失败");
            }
            else
            {
                ProcessGetAccessTokenResult(response);
            }
        });
    }
	/// <summary>
	/// 获取微信用户信息
	/// </summary>
    private void GetUserInfo(string access_token, string openid)
    {
		string userInfoUrl = this.userInfoUrl + "access_token=" + access_token + "&openid=" + openid;
        DownloadManager.Ins.Get(userInfoUrl, (handler, error, _url) =>
        {
            // A failed request fires nothing, so Lua gets no event for it.
            if (String.IsNullOrEmpty(error))
            {
                LuaFunSet.FireEvent("UserInfoShow", handler.text);
            }
        });
    }

}
