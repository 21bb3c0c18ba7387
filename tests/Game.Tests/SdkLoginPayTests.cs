/*
 * Tests the bridges from the SDK, sign-in and payment code into Lua. Each test boots the game
 * scene in development mode until Lua runs, then triggers SDK messages or WeChat, QQ, AliPay or
 * App Store calls, and checks what the Boot script stored in BootEvents. Login tokens and session
 * validity live in SDKReceiver's static state, which Boot resets by running its static initializer
 * again. The WeChat test points LoginManager at a LoopbackHttp server that acts as the token,
 * auth, refresh and user-info endpoints.
 */
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Text;
using com.unity3d.player;
using SA.IOSNative.StoreKit;
using UnityEngine;
using Xunit;

public class SdkLoginPayTests
{
    static void Boot()
    {
        TestWorld.Reset(false);
        // Running SDKReceiver's type initializer again puts its static fields back to their
        // initial values, so tokens and ticks from earlier tests do not carry over.
        typeof(SDKReceiver).TypeInitializer.Invoke(null, null);
        BootScene.Create();
        Assert.True(TestWorld.RunUntilLua());
    }

    static bool Fired(string name)
    {
        // A null or non-boolean answer counts as not fired.
        return TestWorld.Lua("return BootEvents." + name + " ~= nil") is true;
    }

    static object Arg(string name, int i = 1)
    {
        // Lua arrays start at 1, so the default reads the first argument.
        return TestWorld.Lua("return BootEvents." + name + "[" + i + "]");
    }

    static bool WaitFor(string name)
    {
        // Runs the engine loop until the event appears, with a limit of 10.
        return EngineLoop.RunUntil(() => Fired(name), 10);
    }

    // Moves one of SDKReceiver's time ticks back, as if that many seconds had passed.
    static void Age(string tick, float seconds)
    {
        FieldInfo f = typeof(SDKReceiver).GetField(tick, BindingFlags.NonPublic | BindingFlags.Static);
        // Subtracting from the stored tick makes it look older by that much; a tick of 100 aged by
        // 21 becomes 79.
        f.SetValue(null, (float)f.GetValue(null) - seconds);
    }

    [Fact]
    public void DevSdkLoginAndLogoutReachLua()
    {
        Boot();
        // The dev SDK is ready once booted but has no session until someone logs in.
        Assert.True(SDKReceiver.IsSDKReady());
        Assert.False(SDKSender.IsSessionVaild());
        GameObject sdk = GameObject.Find("_ROOT/_MANAGER/_SDK_MANAGER");
        // Dev_Login sent to the SDK manager object logs in with the given token, fires
        // SDKUserLogin and starts a session.
        sdk.SendMessage("Dev_Login", "dev-token");
        Assert.True(Fired("SDKUserLogin"));
        Assert.True(SDKSender.IsSessionVaild());
        Assert.Equal("dev-token", SDKReceiver.GetLoginToken(false));

        SDKSender.Logout();
        Assert.True(Fired("SDKUserLogout") && Fired("SDKGameLogout"));
        Assert.False(SDKSender.IsSessionVaild());
        // After logout the token reads as OFFLINE.
        Assert.Equal("OFFLINE", SDKReceiver.GetLoginToken(false));
    }

    [Fact]
    public void DevPayResultAboveZeroIsPendingElseFailedAndParamsAsWritten()
    {
        Boot();
        GameObject sdk = GameObject.Find("_ROOT/_MANAGER/_SDK_MANAGER");
        sdk.SendMessage("Dev_PayResult", "3");
        // A result above zero is reported as RechargePending and zero as RechargeFailed, in both
        // cases with the value as it was passed.
        Assert.Equal("3", Arg("RechargePending"));
        sdk.SendMessage("Dev_PayResult", "0");
        Assert.Equal("0", Arg("RechargeFailed"));

        Assert.Equal("DEV_MAYDAY", SDKSender.GetSDKType());
        Assert.Equal("0", SDKSender.GetSDKParam("CPSID"));
        Assert.Equal(GlobeVar.v2GameId, SDKSender.GetSDKParam("GAMEID"));
        // Known keys give the dev values, while sdkExitGame and unknown keys give an empty string.
        Assert.Equal("", SDKSender.GetSDKParam("sdkExitGame"));
        Assert.Equal("", SDKSender.GetSDKParam("unknown"));

        var logs = new System.Collections.Generic.List<string>();
        Application.logMessageReceivedThreaded += (text, stack, type) => logs.Add(text);
        SDKSender.ShowPay("6", "60 gems", "gems_60", "app", "user", "u1", "cp", "1", "s1", "order1");
        string order = "{\"moneyAmount\":\"6\",\"productId\":\"gems_60\",\"productName\":\"60 gems\",\"appName\":\"app\",\"appUserName\":\"user\","
            + "\"appUserId\":\"u1\",\"cpInfo\":\"cp\",\"appUserLevel\":\"1\",\"orderNum\":\"order1\",\"serverId\":\"s1\"}";
        // ShowPay logs the order as JSON with this fixed field order, once on the prefixed line
        // and once on its own; orderNum comes before serverId even though the arguments pass them
        // the other way round.
        Assert.Contains("[HJ SDK] jsonParamjsonParamjsonParamjsonParam: " + order, logs);
        Assert.Contains(order, logs);
    }

    [Fact]
    public void LoginTokenIsKeptForTwentySecondsUnlessNotKept()
    {
        Boot();
        SDKReceiver.OnLogin("fresh");
        SDKSender.ShowLogin(true);
        // A token is kept by ShowLogin(true) while it is less than twenty seconds old.
        Assert.Equal("fresh", SDKReceiver.GetLoginToken(false));

        // Once the token is 21 s old, ShowLogin(true) drops it, so the token reads OFFLINE and the
        // session ends.
        Age("loginTokenTick", 21);
        SDKSender.ShowLogin(true);
        Assert.Equal("OFFLINE", SDKReceiver.GetLoginToken(false));
        Assert.False(SDKSender.IsSessionVaild());

        SDKSender.ShowLogin(false);
        SDKReceiver.OnLogin("unkept");
        // After ShowLogin(false), PrepareRelogin returns true for the next login, and after a
        // second login it returns false.
        Assert.True(SDKReceiver.PrepareRelogin());
        SDKReceiver.OnLogin("kept");
        Assert.False(SDKReceiver.PrepareRelogin());

        // GetLoginToken(true) returns the kept token, while GetLoginToken(false) gives OFFLINE.
        Assert.Equal("kept", SDKReceiver.GetLoginToken(true));
        Assert.Equal("OFFLINE", SDKReceiver.GetLoginToken(false));
        Assert.True(SDKSender.IsSessionVaild());
    }

    [Fact]
    public void SessionEndsWithItsLifeAMarkOrAFailedLogin()
    {
        Boot();
        SDKReceiver.OnLogin("t1");
        // A session lasts six hours: aged 21540 s (a minute short) it is still valid, and 120 s
        // more makes 21660 s, a minute past, when it is not.
        Age("sdkSessionTick", 3600 * 6 - 60);
        Assert.True(SDKSender.IsSessionVaild());
        Age("sdkSessionTick", 120);
        Assert.False(SDKSender.IsSessionVaild());

        SDKReceiver.OnLogin("t2");
        // MarkSessionInvaild ends the session at once.
        SDKReceiver.MarkSessionInvaild();
        Assert.False(SDKSender.IsSessionVaild());

        SDKReceiver.OnLogin("t3");
        // An empty token replaces the old one and ends the session.
        SDKReceiver.OnLogin("");
        Assert.Equal("", SDKReceiver.GetLoginToken(false));
        Assert.False(SDKSender.IsSessionVaild());
    }

    [Fact]
    public void SenderWithNoImplementationAnswersItsFallbacks()
    {
        Boot();
        SDKReceiver.OnLogin("kept");
        // With no sender implementation each call answers its fallback, and finally puts the dev
        // sender back so later tests still have one.
        SDKSender.SetSenderImpl(null);
        try
        {
            Assert.Equal("", SDKSender.GetSDKType());
            Assert.False(SDKSender.InitSDK());
            Assert.Equal(-1, SDKSender.GetLoginState());
            Assert.Equal("", SDKSender.GetSDKParam("CPSID"));
            SDKReceiver.MarkSessionInvaild();
            // Marking the session invalid has no effect while there is no implementation.
            Assert.True(SDKSender.IsSessionVaild());

            SDKSender.ShowPay("6", "gems", "p1", "app", "user", "u1", "cp", "1", "s1", "order1");
            // ShowPay still leads to a RechargePending entry, whose first argument is an empty
            // string.
            Assert.Equal("", Arg("RechargePending"));
            SDKSender.ShowLogin(false);
            SDKSender.Logout();
            // Logout still reaches Lua as SDKUserLogout but not as SDKGameLogout, and the kept
            // token survives.
            Assert.True(Fired("SDKUserLogout"));
            Assert.False(Fired("SDKGameLogout"));
            Assert.Equal("kept", SDKReceiver.GetLoginToken(false));
        }
        finally
        {
            SDKSender.SetSenderImpl(new SDKSender_Dev());
        }
    }

    [Fact]
    public void QQLoginReachesLoginCheck()
    {
        Boot();
        LoginManager.Ins.InitQQ("1101");
        LoginManager.Ins.LoginQQ();
        Assert.True(WaitFor("LoginCheck"));
        // QQ sign-in with app id 1101 ends in LoginCheck with type 2 and two values of 32
        // upper-case hex digits.
        Assert.Equal(2L, Arg("LoginCheck", 1));
        Assert.Matches("^[0-9A-F]{32}$", (string)Arg("LoginCheck", 2));
        Assert.Matches("^[0-9A-F]{32}$", (string)Arg("LoginCheck", 3));
    }

    [Fact]
    public void WeChatCodeIsTradedForATokenThenCheckedForUserInfoAndErrorAnswersFail()
    {
        var seen = new ConcurrentQueue<string>();
        var usedCodes = new ConcurrentDictionary<string, bool>();
        string token = "AT";
        using (var http = new LoopbackHttp(req =>
        {
            seen.Enqueue(req.Url.PathAndQuery);
            // Picks an answer by path suffix. A code is exchanged once, and a second use gets
            // errcode 40163. A refresh sets the current token to AT2, auth accepts only the
            // current token, and any other path returns the user info.
            string path = req.Url.AbsolutePath;
            if (path.EndsWith("refresh_token")) token = "AT2";
            string body = path.EndsWith("token") ? (path.EndsWith("refresh_token") || usedCodes.TryAdd(req.QueryString["code"], true)
                    ? "{\"access_token\":\"" + token + "\",\"expires_in\":7200,\"refresh_token\":\"RT\",\"openid\":\"OID\"}"
                    : "{\"errcode\":40163,\"errmsg\":\"code been used\"}")
                : path.EndsWith("auth") ? (req.QueryString["access_token"] == token ? "{\"errcode\":0,\"errmsg\":\"ok\"}" : "{\"errcode\":40001,\"errmsg\":\"invalid credential\"}")
                : "{\"openid\":\"OID\",\"nickname\":\"Wei\"}";
            return (200, Encoding.UTF8.GetBytes(body));
        }))
        {
            Boot();
            LoginManager login = LoginManager.Ins;
            // Each URL ends in ? and LoginManager appends its query to it, as the request paths
            // checked at the end show.
            login.SetAssUrl(http.Url + "sns/oauth2/access_token?");
            login.SetExpireUrl(http.Url + "sns/auth?");
            login.SetRefUrl(http.Url + "sns/oauth2/refresh_token?");
            login.SetUseUrl(http.Url + "sns/userinfo?");
            login.InitWx("wxapp", "secret");
            login.LoginWx();
            Assert.True(WaitFor("LoginCheck"));
            // The code is traded for a token, and LoginCheck carries type 1, that token and the
            // openid.
            Assert.Equal(new object[] { 1L, "AT", "OID" }, new[] { Arg("LoginCheck", 1), Arg("LoginCheck", 2), Arg("LoginCheck", 3) });

            // AT still matches the server's token, so auth passes and the user-info JSON reaches
            // Lua as UserInfoShow.
            login.IsExpireAccessToken();
            Assert.True(WaitFor("UserInfoShow"));
            Assert.Contains("\"nickname\":\"Wei\"", (string)Arg("UserInfoShow"));

            // The same code again: WeChat refuses it, and Lua is told the sign-in failed.
            TestWorld.Lua("BootEvents.LoginCheck = nil; BootEvents.UserInfoShow = nil");
            // Takes the code out of the first request's query and sends it to LoginManager's
            // GetAccessToken again.
            UnityPlayer.UnitySendMessage("LoginManager", "GetAccessToken", seen.ToArray()[0].Split("code=")[1].Split('&')[0]);
            Assert.True(WaitFor("ShowOSD"));
            Assert.Equal("授权失败", Arg("ShowOSD"));
            Assert.False(Fired("LoginCheck"));

            // A stale token: the check fails, so the token is refreshed, and the new one reaches user info.
            token = "AT-newer";
            login.IsExpireAccessToken();
            Assert.True(WaitFor("LoginCheck"));
            Assert.Equal("AT2", Arg("LoginCheck", 2));
            // The refresh only fires LoginCheck with AT2, so a second IsExpireAccessToken is
            // needed before user info is shown.
            Assert.False(Fired("UserInfoShow"));
            login.IsExpireAccessToken();
            Assert.True(WaitFor("UserInfoShow"));
        }
        string[] paths = seen.ToArray();
        Assert.Matches("^/sns/oauth2/access_token\\?appid=wxapp&secret=secret&code=[0-9A-F]{32}&grant_type=authorization_code$", paths[0]);
        Assert.Equal(new[] { "/sns/auth?access_token=AT&openid=OID", "/sns/userinfo?access_token=AT&openid=OID" }, new[] { paths[1], paths[2] });
        // paths[3] is the repeated exchange of the used code, so the slice starts at index 4.
        Assert.Equal(new[] { "/sns/auth?access_token=AT&openid=OID", "/sns/oauth2/refresh_token?appid=wxapp&grant_type=refresh_token&refresh_token=RT",
            "/sns/auth?access_token=AT2&openid=OID", "/sns/userinfo?access_token=AT2&openid=OID" }, paths[4..]);
    }

    [Fact]
    public void WeChatAndAliPayAnswerUnpaidUnlessTheTestSaysPaid()
    {
        Boot();
        PayManager.Ins.WXPay("wxapp", "partner", "prepay1", "Sign=WXPay", "nonce", "1700000000", "sign");
        Assert.True(WaitFor("PayResult"));
        // In this environment WXPay reports PayResult as false.
        Assert.Equal(false, Arg("PayResult"));

        // A PayReturn message of 1 turns the result to true.
        UnityPlayer.UnitySendMessage("PayManager", "PayReturn", "1");
        Assert.True(EngineLoop.RunUntil(() => Arg("PayResult") is true, 5));

        PayManager.Ins.AliPay("order=1");
        Assert.True(EngineLoop.RunUntil(() => Arg("PayResult") is false, 5));
    }

    [Fact]
    public void AppStorePurchaseReachesTheStoreAndFails()
    {
        Boot();
        PurchaseResult result = null;
        Action<PurchaseResult> spy = r => result = r;
        // The spy is removed in finally so that no handler from this test stays on the static
        // event.
        PaymentManager.OnTransactionComplete += spy;
        try
        {
            PaymentManager.Instance.LoadStore();
            PayManager.Ins.AppPay("gems_60");
            Assert.True(EngineLoop.RunUntil(() => result != null && Fired("ApplePayServerCon"), 5));
            // After the store is loaded, buying gems_60 fails; Lua gets ApplePayServerCon false,
            // and AppPayReturn is never fired.
            Assert.Equal(PurchaseState.Failed, result.State);
            Assert.Equal("gems_60", result.ProductIdentifier);
            Assert.Equal(false, Arg("ApplePayServerCon"));
            Assert.False(Fired("AppPayReturn"));
        }
        finally
        {
            PaymentManager.OnTransactionComplete -= spy;
        }
    }
}
