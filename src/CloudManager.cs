/*
 * Builds signed upload tokens and posts files to a cloud storage endpoint, reporting progress to
 * Lua through events. InitCloud must run first: it stores the access and secret keys, sets the
 * policy's bucket scope and lifetime, and sets isInit, without which both upload methods return
 * silently. Each upload calls GetToken, which stamps a fresh deadline on the shared policy,
 * serializes it to JSON, URL-safe Base64 encodes it and signs that text with HMAC-SHA1. The token,
 * a per-device timestamped key and the file bytes go into a form posted through DownloadManager,
 * whose callback turns the reply into a failure or success event.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Text;
using System;
using System.Security.Cryptography;


public class CloudManager : MonoBehaviourSingleton<CloudManager>
{
    QiniuSessionUtils putPolicy;
    string accessKey = null;
    string secretKey = null;
    /// <summary>
    /// Until InitCloud sets this, both upload methods do nothing and fire no event.
    /// </summary>
    bool isInit = false;

    /// <summary>
    /// A second instance logs an error but still replaces the registered singleton.
    /// </summary>
    public CloudManager()
    {
        if (MonoBehaviourSingleton<CloudManager>.instance != null)
        {
            Log.Error("CloudManager Recreate！");
        }
        MonoBehaviourSingleton<CloudManager>.instance = this;
    }

    protected override void OnDestroyEx()
    {
        MonoBehaviourSingleton<CloudManager>.instance = null;
    }

    public void InitCloud(string accessKey, string secretKey, string bucket, uint expires)
    {
        this.putPolicy.scope = bucket;
        this.putPolicy.expires = expires;
        this.accessKey = accessKey;
        this.secretKey = secretKey;
        this.isInit = true;
    }

    /// <summary>
    /// Padding '=' is kept; for example bytes FB FF encode to "+/8=" and come out as "-_8=".
    /// </summary>
    public static string UrlSafeBase64Encode(byte[] data)
    {
        return System.Convert.ToBase64String(data).Replace('+', '-').Replace('/', '_');

    }

    public static byte[] UrlsafeBase64Decode(string text)
    {
        return System.Convert.FromBase64String(text.Replace('-', '+').Replace('_', '/'));
    }

    public string GetToken()
    {
        // 621355968000000000 is the tick count of the Unix epoch, and dividing by 10,000,000 ticks
        // per second gives Unix seconds; at 1,000,000,000 s with expires 3600 the deadline is
        // 1,000,003,600.
        this.putPolicy.deadline = (ulong)((System.DateTime.Now.ToUniversalTime().Ticks - 621355968000000000L) / 10000000) + this.putPolicy.expires;
        string putPolicyJson = JsonUtility.ToJson(this.putPolicy);
        Encoding utf8 = Encoding.UTF8;
        byte[] data = utf8.GetBytes(putPolicyJson);
        // The policy is encoded with URL-safe Base64, and these exact bytes are what gets signed.
        string encodedPutPolicy = UrlSafeBase64Encode(data);
        byte[] secretKeyBytes = utf8.GetBytes(this.secretKey);
        HMACSHA1 hmac = new HMACSHA1(secretKeyBytes);
        byte[] encodedSignBytes = hmac.ComputeHash(utf8.GetBytes(encodedPutPolicy));
        string encodedSign = UrlSafeBase64Encode(encodedSignBytes);
        // The token is accessKey, signature and encoded policy joined by colons.
        return String.Format("{0}:{1}:{2}", this.accessKey, encodedSign, encodedPutPolicy);
    }

    private string GetKey(string fileName)
    {
        // The same device, the same second and the same file name give the same key.
        return SystemInfo.deviceUniqueIdentifier + "_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + fileName;
    }

    public void UpLoad(string fileName, byte[] pngData, string url, string eventName)
    {
        if (this.isInit)
        {
            string str_token = this.GetToken();
            string str_key = this.GetKey(fileName);
            WWWForm form = new WWWForm();
            form.AddField("key", str_key);
            form.AddField("token", str_token);
            form.AddBinaryData("file", pngData);

            LuaFunSet.FireEvent("CloudUploading", null);
            // Reports the captured url, not the _url the callback passes.
            MonoBehaviourSingleton<DownloadManager>.Ins.Post(url, form, delegate(DownloadHandler handler, string error, string _url) {
                if (error != null)
                {
                    Log.Error("Post Failed[{0}]: {1}", url, error);
                    LuaFunSet.FireEvent("PhotoUploadFailed", error);
                }
                else {
                    LuaFunSet.FireEvent(eventName, handler.text);
                }
            });
        }
    }

    public void UpLoadTexture2D(string fileName, Texture2D tex2d, string url, string eventName)
    {
        if (this.isInit)
        {
            string str_token = this.GetToken();
            string str_key = GetKey(fileName);
            WWWForm form = new WWWForm();
            form.AddField("key", str_key);
            form.AddField("token", str_token);
            form.AddBinaryData("file", tex2d.EncodeToJPG());

            LuaFunSet.FireEvent("CloudUploading", null);
            MonoBehaviourSingleton<DownloadManager>.Ins.Post(url, form, delegate (DownloadHandler handler, string error, string _url) {
                if (error != null)
                {
                    Log.Error("Post Failed[{0}]: {1}", url, error);
                    LuaFunSet.FireEvent("PhotoUploadFailed", error);
                }
                else {
                    LuaFunSet.FireEvent(eventName, handler.text);
                }
            });
        }
    }

}
