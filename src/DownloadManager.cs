/*
 * Queues HTTP requests through UnityWebRequest or WWW and polls them each frame in Update. The
 * constructor and OnDestroyEx keep the singleton instance in step with the living component. Each
 * entry point builds a DownloadTask and adds it to tasks. Update fires DownloadingFileProgress for
 * unfinished tasks, then calls the finished task's callback once and removes it. The Lua wrappers
 * turn results into a three-slot argument array: the result, the error, and the URL.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using LuaInterface;


/// <summary>
/// 简易WWW下载器
/// </summary>
public class DownloadManager : MonoBehaviourSingleton<DownloadManager>
{
    protected DownloadManager()
    {
        // A second instance is only logged; the newest instance still replaces the stored one.
        if (MonoBehaviourSingleton<DownloadManager>.instance != null)
        {
            Log.Error("DownloadManager Recreate！");
        }
        MonoBehaviourSingleton<DownloadManager>.instance = this;
    }

    protected override void OnDestroyEx()
    {
        MonoBehaviourSingleton<DownloadManager>.instance = null;
    }

    public delegate void DownloadCallback(DownloadHandler handler, string error, string url);

    /// <summary>
    /// A task holds either a request with callback or a www with wwwcallback; Update checks the
    /// request first and uses whichever is set.
    /// </summary>
    public class DownloadTask
    {
        public DownloadCallback callback;
        public DownloadWWWCallback wwwcallback;
        public string url;
        public UnityWebRequest request;
        public WWW www;
    }

    List<DownloadTask> tasks = new List<DownloadTask>();

    /// <summary>
    /// 此方法,url将会附带上时间戳,不产生缓存,小文件下载推荐使用
    /// </summary>
    public void Download(string baseUrl, DownloadCallback callback, bool useCDNCache = false)
    {
        // Adds the current tick count as a query string so caches are skipped. This assumes baseUrl
        // has no query string of its own.
        var url = string.Format("{0}?t={1}", baseUrl, DateTime.UtcNow.Ticks);
        // With CDN caching, the URL is used as given, so cached copies may be returned.
        if (useCDNCache)
        {
            url = baseUrl;
        }

        Log.Logic("DownloadManager Add:{0}", url);
        var task = new DownloadTask();
        task.callback = callback;
        // The task keeps baseUrl, so logs and callbacks see the URL without the timestamp.
        task.url = baseUrl;
        task.request = UnityWebRequest.Get(url);
        // Send only starts the request; completion is detected by polling in Update.
        task.request.Send();
        tasks.Add(task);
    }

    public void DownloadByWWW(string baseUrl, DownloadWWWCallback callback, bool useCDNCache = false)
    {
        var url = string.Format("{0}?t={1}", baseUrl, DateTime.UtcNow.Ticks);
        if (useCDNCache)
        {
            url = baseUrl;
        }

        Log.Logic("DownloadManager Add:{0}", url);
        var task = new DownloadTask();
        task.wwwcallback = callback;
        task.url = baseUrl;
        task.www = new WWW(url);
        tasks.Add(task);
    }

    // get
    public void Get(string url, DownloadCallback callback)
    {
        var task = new DownloadTask();
        task.callback = callback;
        task.url = url;
        task.request = UnityWebRequest.Get(url);
        task.request.Send();
        tasks.Add(task);
    }

    // get
    public void GetTexture(string url, DownloadCallback callback)
    {
        var task = new DownloadTask();
        task.callback = callback;
        task.url = url;
        task.request = UnityWebRequest.GetTexture(url);
        task.request.Send();
        tasks.Add(task);
    }

    /// <summary>
    /// 供lua调用的下载头像的接口
    /// </summary>
    /// <param name="url"></param>
    public void GetTextureFromLua(string url, LuaFunction callback)
    {
        // The Lua callback receives the texture, or null on error, together with the error text
        // and the URL. It is disposed after this single call.
        GetTexture(url, (handler, error, _url) =>
        {
            if (error != null)
            {
                Log.Error("GetTexture Failed From Lua[{0}]: {1}", url, error);
                luaArgs[2] = _url;
                luaArgs[1] = error;
                luaArgs[0] = null;
                callback.Call(luaArgs);
                callback.Dispose();
            }
            else
            {
                luaArgs[2] = _url;
                luaArgs[1] = null;
                luaArgs[0] = (handler as DownloadHandlerTexture).texture;
                callback.Call(luaArgs);
                callback.Dispose();
            }
        });
    }

    // post
    public void Post(string url, List<IMultipartFormSection> form, DownloadCallback callback)
    {
        var task = new DownloadTask();
        task.callback = callback;
        task.url = url;
        task.request = UnityWebRequest.Post(url, form);
        task.request.Send();
        tasks.Add(task);
    }

    // post
    public void Post(string url, WWWForm form, DownloadCallback callback)
    {
        var task = new DownloadTask();
        task.callback = callback;
        task.url = url;
        task.request = UnityWebRequest.Post(url, form);
        task.request.Send();
        tasks.Add(task);
    }

    /// <summary>
    /// 供lua调用的Post接口
    /// postForm:lua里面定义的table，会逐个加入form表单，value必须是string类型
    /// callback:结果回调，png数据
    /// </summary>
    /// <param name="url"></param>
    /// <param name="postForm"></param>
    /// <param name="callback"></param>
    public void PostFromLua(string url, LuaTable postForm, LuaFunction callback)
    {
        // 先从lua数据格式转换成需要的类型
        WWWForm form = new WWWForm();
        foreach(string key in postForm.Keys)
        {
            // Values that are not strings become null through the as cast before they are added.
            var value = postForm[key] as string;
            form.AddField(key, value);
        }
        // The Lua table is released once its fields have been copied into the form.
        postForm.Dispose();

        // 调用创建request对象
        Post(url, form, (DownloadHandler handler, string error, string _url) =>
        {
            if (error != null)
            {
                Log.Error("Post Failed From Lua[{0}]: {1}", url, error);
                luaArgs[2] = _url;
                luaArgs[1] = error;
                luaArgs[0] = string.Empty;
                callback.Call(luaArgs);
                callback.Dispose();
            }
            else
            {
                luaArgs[2] = _url;
                luaArgs[1] = null;
                luaArgs[0] = handler.text;
                callback.Call(luaArgs);
                callback.Dispose();
            }
        });
    }

    void Update()
    {
        if (tasks.Count == 0)
        {
            return;
        }
        // Iterating backward lets RemoveAt drop finished tasks without skipping the next entry.
        for (int i = tasks.Count - 1; i >= 0; i--)
        {
            var task = tasks[i];
            if (task.request != null && task.request.isDone)
            {
                Log.Logic("download url:{0}", task.url);
                // The callback runs before removal; on success the request's error is null.
                task.callback(task.request.downloadHandler, task.request.error, task.url);
                tasks.RemoveAt(i);
            }
            else if (task.www != null && task.www.isDone)
            {
                task.wwwcallback(task.www.bytes, task.www.error, task.url);
                tasks.RemoveAt(i);
            }
            else
            {
                // A progress event fires every frame for each unfinished task. It reuses the
                // shared luaArgs, so slot 2 keeps whatever the last callback stored there.
                luaArgs[0] = task.url;
                if (task.request != null)
                {
                    luaArgs[1] = task.request.downloadProgress;
                }
                else if (task.www != null)
                {
                    luaArgs[1] = task.www.progress;
                }
                Eventer.Fire("DownloadingFileProgress", luaArgs);
            }

        }
    }

    /// <summary>
    /// A single static buffer is shared by all Lua callbacks and progress events, so each use
    /// overwrites the values left by the previous one.
    /// </summary>
    protected static object[] luaArgs = new object[3];


    public delegate void DownloadWWWCallback(byte[] data, string error, string url);
}
