/*
 * Holds the game's directory paths as static strings, plus a few global runtime values.
 * InitDirDefine fills the base paths from Unity's streaming-assets and persistent-data locations,
 * and derives download, patch, data and debug-log directories under the persistent one.
 * CheckAndFixAndroidDocumentDir can then swap the document root for the temporary cache and derive
 * the same subdirectories again. GlobeVar keeps version numbers, the bug report endpoint and size
 * cap, a rotating pick over a semicolon-separated CDN list, and a string parameter map.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using LuaInterface;

public static class DirDefine {
    #region Dir define

    public static string INTERNAL_DATA_DIR;  //包内相对路径的根目录                   以下为streaming目录下的相对路径
    public static string DOCUMENT_DIR;       //包外相对路径的根目录                   可读写分区
    public static string PATCH_DL_CACHE;     //包外的远程文件下载中转目录
    public static string DOCUMENT_BINARY_DIR;//用于存储补丁升级的绝对路径base dir        |-----xxxx    subDir holds all resource after version 1.2
    public static string DOCUMENT_PATCH_DIR; //用于存储补丁升级的绝对路径dir
    public static string RUNTIME_DATA_DIR;   //runtime key30 table binary file
    public static string DBGLOG_DIR;         //dbg log file output path

	public static string ROOT_DIR;               //相对于StreamingAssets

    public static string DATA_DIR;               //StreamingAssets/Data/

    public static string SDK_DIR;
    public static string PLUGIN_ANDROID_DIR;

    public static string EDITOR_BINARYDATA_DIR;
    public static string SCENE_DIR;

	public static string STAGE_DATA_RELATIVE_DIR = "Stage/";
	public static string STAGE_CLIENT_GRID_DATA_RELATIVE_DIR = "Grid/";

    public static string STAGE_DATA_DIR;
    public static string STAGE_CLIENT_GRID_DATA_DIR;

	public static string NPCFUNCTION_XML_DIR;
    
    public static string PROJECTBUILD_DIR;
    public static string EDITOR_STREAM_DIR;
    public static string ASSETBUNDLE_DIR;

    public static string PATCH_OUTPUT_DIR;
    public static string VERSION_TMP_DIR;
    public static string VERSION_TMP_PLUGIN_DIR;

    public static string EDITOR_FX_DIR;
    public static string EDITOR_ACTOR_DIR;

    public static string INTERNAL_CONFIG_DIR;
    public static string BUILD_CONFIG_DIR;

    public static string VERSION_DB_DIR;

    private static bool IsDirDefineInit = false;
    /// <summary>
    /// Runs once; later calls return early, so a changed DOCUMENT_DIR is reapplied only through
    /// FixDocDir.
    /// </summary>
    public static void InitDirDefine() {
        if (IsDirDefineInit) return;

        //基本目录确定：各种平台都调用这个
        INTERNAL_DATA_DIR = Application.streamingAssetsPath;
        DOCUMENT_DIR = Application.persistentDataPath;
        PATCH_DL_CACHE = Path.Combine(DOCUMENT_DIR, "DlPatch");
        DOCUMENT_BINARY_DIR = Path.Combine(DOCUMENT_DIR, "BinaryData");
        DOCUMENT_PATCH_DIR = Path.Combine(DOCUMENT_BINARY_DIR, "Patch");
        RUNTIME_DATA_DIR = Path.Combine(DOCUMENT_DIR, "Data");
        DBGLOG_DIR = DOCUMENT_DIR;

        IsDirDefineInit = true;
    }

    /// <summary>
    /// Repeats the derivations in InitDirDefine; the two must change together or the paths will
    /// disagree.
    /// </summary>
    private static void FixDocDir() {
        PATCH_DL_CACHE = Path.Combine(DOCUMENT_DIR, "DlPatch");
        DOCUMENT_BINARY_DIR = Path.Combine(DOCUMENT_DIR, "BinaryData");
        DOCUMENT_PATCH_DIR = Path.Combine(DOCUMENT_BINARY_DIR, "Patch");
        RUNTIME_DATA_DIR = Path.Combine(DOCUMENT_DIR, "Data");
        DBGLOG_DIR = DOCUMENT_DIR;
    }

    /// <summary>
    /// Must follow InitDirDefine, since a null DOCUMENT_DIR would throw on Length. A root longer
    /// than five characters is accepted; otherwise temporaryCachePath is given the same test, and
    /// false means neither was usable.
    /// </summary>
    public static bool CheckAndFixAndroidDocumentDir() {
        Log.Logic("DocDir={0}", DOCUMENT_DIR);
        if (DOCUMENT_DIR.Length > 5) { return true; }

        Log.Error("DocDir: {0} invalid, fix it.", DOCUMENT_DIR);
        string tCacheDir = Application.temporaryCachePath;
        if (tCacheDir.Length > 5) {
            DOCUMENT_DIR = tCacheDir;
            Log.Error("NewDocDir=" + DOCUMENT_DIR);
            FixDocDir();
            return true;
        }
        Log.Error("temporaryCachePath: {0} invalid", tCacheDir);
        return false;
    }
    #endregion
}

/// <summary>
/// Process-wide values that other classes read and write. BugReport uses bugReportUrl and
/// bugMaxLen, the latter a byte cap on each uploaded log.
/// </summary>
public class GlobeVar {
    public static VersionData binaryVersion = new VersionData(0, 0, 0, 0);
    public static VersionData localVersion = new VersionData(100, 0, 0, 0);
    public static VersionData serverVersion = new VersionData(0, 0, 0, 0);

    private static string _cdnUrl = string.Empty;
    public static string LocalVersionString { get { return localVersion.ToString(); } }

	public static string v2GameId = "500016";

    public static string bugReportUrl = "http://203.0.113.10:14879/upload.py";
	public static int bugMaxLen = 20480;

    public static void setCdnUrl(string url) {
        _cdnUrl = url;
    }

    static int _cdnIndex = 0;
    /// <summary>
    /// Each read returns the next entry and advances the index, wrapping to the first, so "a;b"
    /// gives a, b, a. An unset list splits into one empty entry, so the result is the empty string.
    /// </summary>
    public static string pickCdnUrl {
        get {
            string[] urls = _cdnUrl.Split(';');
            if (urls.Length == 0) return string.Empty;

            if (_cdnIndex >= urls.Length) _cdnIndex = 0;
            string pickUp = urls[_cdnIndex];
            _cdnIndex++;

            return pickUp;
        }
    }

    public static string dirServerUrl = string.Empty;
    public static string noticeServerUrl = string.Empty;
    public static string dispatchServer = string.Empty;
    public static int dispatchPort = 18888;

    static Dictionary<string, string> pars = new Dictionary<string, string>();

    /// <summary>
    /// Null or empty keys are ignored; a repeated key overwrites the earlier value.
    /// </summary>
    public static void SetParam(string key, string value) {
        if(!string.IsNullOrEmpty(key)) {
            pars[key] = value;
        }
    }

    /// <summary>
    /// A missing key yields the empty string; a null key makes TryGetValue throw.
    /// </summary>
    public static string GetParam(string key) {
        string retValue = string.Empty;
        if(pars.TryGetValue(key, out retValue)) {
            return retValue;
        }
        return string.Empty;
    }
}
