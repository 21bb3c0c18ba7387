/*
 * Loads asset bundles and serves assets by logical path. In release mode, LoadAllPackage starts
 * one WWW coroutine per file in the patch directory, or per built-in bundle when no patch exists.
 * Each loaded bundle has its asset names indexed to it, and Load<T> looks a path up in that index
 * using the extensions registered for T. Static counters track finished loads against the expected
 * total, and Update fires AllResourceLoaded once they meet after a load was requested. Clear
 * unloads every held bundle and resets the counters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class ResourceMgr : MonoBehaviourSingleton<ResourceMgr>
{
    public const char PATH_SYMBOLE = '/';

    /// <summary>
    /// Throttle state for _unloadAssets, shared statically.
    /// </summary>
    private static float minUnloadAssetsInterval = 30.0f;
    private static float lastUnloadAssetsTick = 0.0f;

    private bool needCheck = false;

    /// <summary>
    /// Set by CalcuAllNeedLoadAssets and raised by each counted load. AllLoaded compares the two,
    /// so it is already true while both are 0.
    /// </summary>
    private static int totalNeedLoad = 0;
    private static int alreadyLoaded = 0;

    // AssetBundle容器.动态加载的资源放进里面
    private Dictionary<string, AssetBundle> assetbundles = new Dictionary<string, AssetBundle>();
    private Dictionary<string, int> assetVersion = new Dictionary<string, int>();
    private List<AssetBundle> assetbundleHolds = new List<AssetBundle>();

    private static Dictionary<System.Type, string[]> AssetsTypeExtMap = new Dictionary<System.Type, string[]>();

    private static string[] allExts = new string[] { ".prefab", ".jpg", ".png", ".ttf", ".mp3", ".wav", ".mat",".controller", ".rendertexture" };
    protected static List<string> allBundleFiles = null;

    protected ResourceMgr() {
        if(MonoBehaviourSingleton<ResourceMgr>.instance != null) {
            UnityEngine.Debug.LogError("ResourceManager Recreate！");
        }
        MonoBehaviourSingleton<ResourceMgr>.instance = this;
        InitType();
    }

    public static bool AllLoaded
    {
        get { return alreadyLoaded >= totalNeedLoad; }
    }

    public void InitType()
    {
        // Clearing first keeps repeated calls from throwing on duplicate keys in Dictionary.Add.
        AssetsTypeExtMap.Clear();
        AssetsTypeExtMap.Add(typeof(UnityEngine.GameObject), new string[] { ".prefab" });
        AssetsTypeExtMap.Add(typeof(UnityEngine.Texture2D), new string[] { ".png", ".jpg" });
        AssetsTypeExtMap.Add(typeof(UnityEngine.Material), new string[] { ".mat" });
        AssetsTypeExtMap.Add(typeof(UnityEngine.AudioClip), new string[] { ".wav", ".mp3" });
        AssetsTypeExtMap.Add(typeof(UnityEngine.Texture), new string[] { ".png", ".jpg", ".rendertexture" });
        AssetsTypeExtMap.Add(typeof(UnityEngine.Font), new string[] { ".ttf" });
        AssetsTypeExtMap.Add(typeof(UnityEngine.Animator), new string[] { ".controller" });
    }

    public static string[] GetAssetExtSet<T>()
    {
        string[] ret = null;
        System.Type type = typeof(T);
        if (!AssetsTypeExtMap.TryGetValue(type, out ret))
        {
            ret = allExts;
        }
        return ret;
    }

    // GameAppication 会调用这个方法去加载最新包，不用手动去调用
    public void LoadAllPackage() {
        _LoadAllPackage(); 
    }

    public void UnloadAllPackage() {
        Clear();
    }

    // 记录 ab 文件中所有资源的名字
    void handleBundle(AssetBundle bundle)
    {
        assetbundleHolds.Add(bundle);
        string[] names = bundle.GetAllAssetNames();
        foreach (string name in names)
        {
            assetbundles[name] = bundle; // 这里记录了已经加载文件的名字
        }
    }

    IEnumerator _LoadPackage(string _filename, int version = 0, bool needLoadAdd = true)
    {
        if (_filename.Contains(":///") == false) // Application.streamingAssetsPath
        {
            _filename = string.Format("file:///{0}", _filename);
        }
        WWW www = new WWW(_filename);
        yield return www;

        AssetBundle bundle = www.assetBundle;

        // Counted before the null check, so a failed bundle still advances alreadyLoaded, and
        // AllLoaded measures attempts rather than successes.
        if (needLoadAdd)
            alreadyLoaded += 1;

        if (bundle == null) // 当资源路径中没有这个文件时，也会返回
        {
            Log.Error("ResourceMgr load assetbundle:{0} fail from WWW, assetbundle = null!", _filename);
            yield break;
        }
        handleBundle(bundle);
        Log.Logic("ResourceMgr load assetbundle from WWW: {0}",  _filename);
    }

    bool IsCurrentVersionPatchFile(string filename)
    {
        VersionData version = new VersionData(0, 0, 0, 0);
        string nameOnly = System.IO.Path.GetFileName(filename); // 去掉路径，只保留文件名

        if (!version.Load(nameOnly))
        {
            return false;
        }
        if (!GlobeVar.binaryVersion.BinaryEqual(version)) // 相同的升级文件
        {
            return false;
        }
        return true;
    }

    public static bool CheckPatchExists()
    {
        if (!System.IO.Directory.Exists(DirDefine.DOCUMENT_PATCH_DIR))
        {
            return false;
        }
        var files = System.IO.Directory.GetFiles(DirDefine.DOCUMENT_PATCH_DIR);
        if (files == null)
        {
            return false;
        }
        return files.Length > 0;
    }

    // 加载下载的升级文件
    void LoadPatchFiles()
    {
        if (!System.IO.Directory.Exists(DirDefine.DOCUMENT_PATCH_DIR))
        {
            return;
        }
        var files = System.IO.Directory.GetFiles(DirDefine.DOCUMENT_PATCH_DIR);
        if (files == null)
        {
            return;
        }

        List<string> fileList = new List<string>();
        foreach (string file in files)
        {
            fileList.Add(file);
        }
        for (int i = 0; i < fileList.Count; i++)
        {
            StartCoroutine(_LoadPackage(fileList[i], i + 1));
        }
    }

    public static List<string> AllBundleFiles
    {
        get
        {
            // Defaults to a single built-in bundle named "all" in streaming assets.
            if (allBundleFiles == null)
            {
                allBundleFiles = new List<string>(1);
                allBundleFiles.Add("all");
            }
            return allBundleFiles;
        }
    }

    public bool LoadInternalFiles()
    {
        foreach (string file in ResourceMgr.AllBundleFiles)
        {
            string filepath = System.IO.Path.Combine(UnityEngine.Application.streamingAssetsPath, file);
            StartCoroutine(_LoadPackage(filepath));
        }
        return true;
    }

    // 只做初始化后可以匹配到的升级包数量
    public void CalcuAllNeedLoadAssets()
    {
        // Mirrors the choice made in _LoadAllPackage: the patch file count when patches exist,
        // otherwise the AllBundleFiles count (1 by default). Clear zeroes this total, so it must
        // run after any Clear and before loading if AllLoaded is to wait.
        totalNeedLoad = CheckPatchExists() ? System.IO.Directory.GetFiles(DirDefine.DOCUMENT_PATCH_DIR).Length : AllBundleFiles.Count;
    }

    // 加载 streamingAssets 目录下的 autopatch 文件
    public IEnumerator LoadAutoPatch()
    {
        // Drops all loaded bundles first. The autopatch load passes needLoadAdd false, so it does
        // not count toward AllLoaded.
        UnloadAllPackage();
        string filename = System.IO.Path.Combine(UnityEngine.Application.streamingAssetsPath, "autopatch");
        yield return _LoadPackage(filename, 0, false);
    }

    private void _LoadAllPackage()
    {
        if (BuildSetting.ReleaseMode)
        {
            if (CheckPatchExists())
            {
                LoadPatchFiles();
            }
            else
            {
                LoadInternalFiles(); // 这个表示加载内置 ab 文件
            }
        }
        // Set even outside release mode, where nothing loads, so Update fires AllResourceLoaded as
        // soon as the counters agree.
        needCheck = true;
    }

    // 通过名字获取加载的对象
    public static UnityEngine.Object Load(string url)
    {
        return Load<UnityEngine.Object>(url);
    }

    public static T Load<T>(string url) where T : UnityEngine.Object
    {
        AssetBundle bundle; // 每个 assetbundle 里面有系列 assets

        // 就是这里对资源的路径、后缀数组进行处理，只做 Assets/ResourceAssets/+url+后缀的后缀查找
        foreach (string ext in GetAssetExtSet<T>())
        {
            // Keys are lowercased to match the lowercased names from GetAllAssetNames.
            // Load<Texture2D>("UI/Icon") tries assets/resourceassets/ui/icon.png and then .jpg,
            // returning the first that loads as T.
            var filename = string.Format("Assets/ResourceAssets/{0}{1}", url, ext).ToLower();
            if (MonoBehaviourSingleton<ResourceMgr>.Ins.assetbundles.TryGetValue(filename, out bundle))
            {
                T obj = bundle.LoadAsset(filename, typeof(T)) as T;

                if (obj)
                {
                    return obj;
                }
            }
        }
        Log.Error("Load() [Bundle] Fail: {0}", url);
        return null;
    }

    void Clear()
    {
        //此处必须直接销毁AssetBundle,否则重新加载AssetBundle会出错
        foreach (AssetBundle assetbundle in assetbundleHolds) {
            // Unload(true) also destroys objects already loaded from the bundle.
            assetbundle.Unload(true);
        }

        assetbundleHolds.Clear();
        assetbundles.Clear();
        assetVersion.Clear();
        // Zeroing both makes AllLoaded true until CalcuAllNeedLoadAssets sets a new total.
        totalNeedLoad = alreadyLoaded = 0;
    }

    public static void SetMinUnloadAssetsInterval(float interval)
    {
        minUnloadAssetsInterval = interval;
    }

    public static void UnloadAssets(bool blockable)
    {
        ResourceMgr.Ins._unloadAssets(blockable);
    }

    private void _unloadAssets(bool blockable)
    {
        float cur = UnityEngine.Time.timeSinceLevelLoad;
        // The tick is refreshed when blockable is set or when the interval has passed; for
        // example, last 10 and now 45 with interval 30 passes. It is also refreshed when time went
        // backwards, since timeSinceLevelLoad restarts on each level load.
        if(blockable || cur < lastUnloadAssetsTick || cur - lastUnloadAssetsTick >= minUnloadAssetsInterval)
        {
            lastUnloadAssetsTick = cur;
        }

        if(blockable)
        {
            System.GC.Collect();//强制垃圾回收
        }
    }

    protected void Update()
    {
        if (needCheck && AllLoaded) // 用于检查初始化 assetbundle 时记录的每个模块个数和加载成功的模块个数，从而判断已经加载完毕。
        {
            // Resetting needCheck makes the event fire once per request.
            needCheck = false;
            Eventer.Fire("AllResourceLoaded"); // 这里所有内置资源已经加载完成
        }
    }

    protected override void OnDestroyEx()
    {
        Clear();
    }
}
