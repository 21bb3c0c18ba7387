// Stand-in for the WeChat sign-in service LoginManager calls (paths sns/oauth2/access_token,
// sns/auth, sns/oauth2/refresh_token, sns/userinfo): it trades each unused code for an openid and
// tokens it generates, and checks them against what it issued. A plain stand-in, not a sign-in
// service: any app id, secret and code are taken. Errors answer as WeChat does, errcode/errmsg.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Text.Json;

/// <summary>
/// Keeps the traded codes and two maps of grants, one by access token and one by refresh token.
/// Answer runs every handler under one lock on usedCodes, so parallel requests never touch these
/// collections at once. A refresh keeps its refresh token, issues a new access token and drops the
/// old one.
/// </summary>
public static class SignInStub
{
    class Grant
    {
        public string AppId, OpenId, AccessToken, RefreshToken;
        public DateTime Expires;
    }

    const int TokenLife = 7200;
    static readonly HashSet<string> usedCodes = new HashSet<string>();
    static readonly Dictionary<string, Grant> byAccess = new Dictionary<string, Grant>();
    static readonly Dictionary<string, Grant> byRefresh = new Dictionary<string, Grant>();

    public static void Register(HttpStub http)
    {
        http.Routes["sns/oauth2/access_token"] = ctx => Answer(ctx, Token);
        http.Routes["sns/auth"] = ctx => Answer(ctx, q => Check(q) ?? Error(0, "ok"));
        http.Routes["sns/oauth2/refresh_token"] = ctx => Answer(ctx, Refresh);
        http.Routes["sns/userinfo"] = ctx => Answer(ctx, UserInfo);
    }

    static void Answer(HttpListenerContext ctx, Func<NameValueCollection, object> handler)
    {
        object reply;
        lock (usedCodes)
        {
            reply = handler(ctx.Request.QueryString);
        }
        HttpStub.Reply(ctx, 200, Encoding.UTF8.GetBytes(JsonSerializer.Serialize(reply)));
    }

    static object Token(NameValueCollection q)
    {
        string code = q["code"];
        if (string.IsNullOrEmpty(q["appid"]) || string.IsNullOrEmpty(q["secret"]) || q["grant_type"] != "authorization_code")
            return Error(40013, "invalid appid, secret or grant_type");
        if (string.IsNullOrEmpty(code) || !usedCodes.Add(code))
            return Error(40163, "code been used or missing");
        var grant = new Grant { AppId = q["appid"], OpenId = NewId(), RefreshToken = NewId() };
        byRefresh[grant.RefreshToken] = grant;
        return Issue(grant);
    }

    static object Refresh(NameValueCollection q)
    {
        Grant grant;
        if (q["grant_type"] != "refresh_token" || !byRefresh.TryGetValue(q["refresh_token"] ?? "", out grant) || grant.AppId != q["appid"])
            return Error(40030, "invalid refresh_token");
        byAccess.Remove(grant.AccessToken);
        return Issue(grant);
    }

    static object UserInfo(NameValueCollection q)
    {
        object error = Check(q);
        if (error != null)
            return error;
        string openId = q["openid"];
        // The nickname is built from the openid, and sex and headimgurl are fixed, where WeChat
        // returns the user's own profile.
        return new Dictionary<string, object> {
            { "openid", openId }, { "nickname", "WX" + openId.Substring(0, 6) }, { "sex", 0 }, { "headimgurl", "" }
        };
    }

    /// <summary>
    /// Null when the access token is one issued, unexpired, for that openid; otherwise the error.
    /// </summary>
    static object Check(NameValueCollection q)
    {
        Grant grant;
        if (!byAccess.TryGetValue(q["access_token"] ?? "", out grant) || grant.OpenId != q["openid"])
            return Error(40001, "invalid credential, access_token is invalid or not latest");
        if (grant.Expires < DateTime.UtcNow)
            return Error(42001, "access_token expired");
        return null;
    }

    static object Issue(Grant grant)
    {
        grant.AccessToken = NewId();
        grant.Expires = DateTime.UtcNow.AddSeconds(TokenLife);
        byAccess[grant.AccessToken] = grant;
        return new Dictionary<string, object> {
            { "access_token", grant.AccessToken }, { "expires_in", TokenLife }, { "refresh_token", grant.RefreshToken },
            { "openid", grant.OpenId }, { "scope", "snsapi_userinfo" }
        };
    }

    static object Error(int code, string message)
    {
        return new Dictionary<string, object> { { "errcode", code }, { "errmsg", message } };
    }

    static string NewId()
    {
        return Guid.NewGuid().ToString("N");
    }
}
