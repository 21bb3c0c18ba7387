/*
 * Drives the patch and update screen from events. Awake subscribes every handler through scope and
 * disables the component. EnterVersionCheck resets the counters and instantiates the panel, and
 * LeaveVersionCheck destroys it; most handlers do nothing while no panel is loaded. Download
 * events update the per-file bar and forward overall progress as GameStartProgressValue. The query
 * dialog shows the pending download size and fires UserConfirmDownloadPatchFile on confirm. A
 * version-init failure bypasses the panel and draws a full-screen IMGUI message in OnGUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoPatchUI : MonoBehaviourEx
{
    /// <summary>
    /// Root of the instantiated panel; every handler that checks IsLoaded depends on it being
    /// non-null.
    /// </summary>
    private GameObject UIObject = null;

    private Text FileProgressPrecent = null;
    private Slider FileProgressBar = null;
    private Text FileProgressName = null;
    /// <summary>
    /// Only progress events whose name equals this field update the bar; it is cleared when a file
    /// finishes.
    /// </summary>
    private string CurrentDownloadFile;
    private long CurrentDownloadFileSize = 0L;

    private GameObject ProgressMain = null;
    private GameObject InstallNewBinaryBtn = null;
    private GameObject UpdateQuaryDialog = null;
    private Text Hint = null;
    private string installUrl = string.Empty;
    private Text UpgradeTipsContent = null;

    /// <summary>
    /// DownloadTotalNum is set once per patch task and CurrentDownloadNum counts finished files;
    /// together they turn one file's progress into overall progress.
    /// </summary>
    private int DownloadTotalNum = 0;
    private long DownloadTotalSize = 0;
    private int CurrentDownloadNum = 0;
    private const int guiFontSize = 35;
    private Font guiFont = null;
    private GUIStyle guiStyle = new GUIStyle();
    /// <summary>
    /// Set only by OnGameVersionInitFailed; while it is empty, OnGUI draws nothing.
    /// </summary>
    private string guiHintContent = string.Empty;

    private void Awake()
    {
        guiStyle.alignment = TextAnchor.MiddleCenter;
        guiStyle.normal.textColor = new Color(255, 255, 255);
        // Drops this component's earlier subscriptions before the handlers below are registered.
        scope.ClearEvent();

        scope.Listen("GameVersionInitFailed", OnGameVersionInitFailed);
        scope.Listen("EnterVersionCheck", OnEnterVersionCheck);
        scope.Listen("LeaveVersionCheck", OnLeaveVersionCheck);
        scope.Listen("DownloadFileWriteError", OnDownloadFileWriteError);
        scope.Listen("DownloadingFileProgress", OnDownloadingFileProgress);
        scope.Listen("DownloadingFileDone", OnDownloadingFileDone);
        scope.Listen("StartDownloadingFile", OnStartDownloadingFile);
        scope.Listen("StartVersionPatchTask", OnStartVersionPatchTask);
        scope.Listen("NewVersionBatchDownload", OnNewVersionBatchDownload);
        scope.Listen("ServerVersionFileDownloadFail", OnServerVersionFileDownloadFail);
        scope.Listen("ServerVersionFileDownloadStart", OnServerVersionFileDownloadStart);
        scope.Listen("ServerVersionFileInvalid", OnServerVersionFileInvalid);
        scope.Listen("ServerPatchFileDownloadStart", OnServerPatchFileDownloadStart);
        scope.Listen("ServerPatchFileDownloadFail", OnServerPatchFileDownloadFail);
        scope.Listen("CdnPatchFileInvalid", OnCdnPatchFileInvalid);
        scope.Listen("VersionNeedInstallNewBinary", OnVersionNeedInstallNewBinary);
        scope.Listen("QueryUserDownloadPatchFiles", OnQueryUserDownloadPatchFiles);
        // Starting disabled keeps OnGUI from running until LoadUI or a version-init failure turns
        // the component on.
        enabled = false;
    }

    T GetComponentByName<T>(string name) where T : Component
    {
        GameObject go = GameObjectHelper.FindChildByName(UIObject, name);
        if (go)
        {
            return go.GetComponent<T>();
        }
        return null;
    }

    bool IsLoaded()
    {
        // UnloadUI destroys UIObject but does not clear the field; Unity's overloaded != treats a
        // destroyed object as null, so this becomes false once destruction takes effect.
        return UIObject != null;
    }

    /// <summary>
    /// 加载UI
    /// </summary>
    /// <returns></returns>
    bool LoadUI()
    {
        //先加载资源
        var uiPrefab = ResourceMgr.Load(GameManager.GenGameResPath("UILayout/AutoPatch/Internal/Loading/PanelAutoPatch")) as GameObject;
        if (uiPrefab == null)
        {
            Log.Error("AutoPatchUI1 Load Prefab: {0} Fail!", "UILayout/AutoPatch/Internal/Loading/PanelAutoPatch");
            return false;
        }

        //实例化资源
        var UIRoot = UnityEngine.Object.Instantiate(uiPrefab);
        if (UIRoot == null)
        {
            Log.Error("AutoPatchUI2 Load Prefab: {0} Fail!", "UILayout/AutoPatch/Internal/Loading/PanelAutoPatch");
            return false;
        }


        // 添加资源到RootCanvs上
        UIObject = GameObjectHelper.AddChildPrefab2RootCanvasByGo(UIRoot);
        if (UIObject == null)
        {
            Log.Error("AutoPatchUI AddChild Fail!");
            return false;
        }

        UIObject.transform.localScale = new Vector3(1, 1, 1);
        UIObject.name = UIRoot.name;

        // Both parts start hidden: the dialog opens on QueryUserDownloadPatchFiles and the
        // progress area on StartVersionPatchTask.
        UpdateQuaryDialog = GameObjectHelper.FindChildByName(UIObject, "UpdateQuaryDialog");
        if (UpdateQuaryDialog != null) UpdateQuaryDialog.SetActive(false);

        ProgressMain = GameObjectHelper.FindChildByName(UIObject, "Main");
        if (ProgressMain != null) ProgressMain.SetActive(false);

        FileProgressPrecent = GetComponentByName<Text>("FileProgressPrecent");
        FileProgressBar = GetComponentByName<Slider>("FileProgressBar");
        FileProgressName = GetComponentByName<Text>("FileProgressName");
        Hint = GetComponentByName<Text>("Hint");

        // The prefab must contain these three children, because they are written to here without a
        // check.
        FileProgressName.text = string.Empty;
        FileProgressBar.value = 0f;
        FileProgressPrecent.text = string.Empty;

        InstallNewBinaryBtn = GameObjectHelper.FindChildByName(UIObject, "OpenInstallURL");
        if (InstallNewBinaryBtn != null)
        {
            var button = InstallNewBinaryBtn.GetComponent<Button>();
            if (button != null)
            {
                button.onClick.AddListener(() =>
                {
                    OnOpenInstallBinaryWeb(InstallNewBinaryBtn);
                });
            }
            // The button stays hidden until VersionNeedInstallNewBinary supplies an install URL.
            InstallNewBinaryBtn.SetActive(false);
        }
        else
        {
            Log.Warning("InstallNewBinaryBtn::BindClickEvent go=nil!");
        }

        var ConfirmUpdateBtn = GameObjectHelper.FindChildByName(UIObject, "ConfirmUpdateBtn");
        if (ConfirmUpdateBtn != null)
        {
            if (ConfirmUpdateBtn != null)
            {
                var button = ConfirmUpdateBtn.GetComponent<Button>();
                if (button != null)
                {
                    button.onClick.AddListener(() =>
                    {
                        OnStartDownloadPatchFile(ConfirmUpdateBtn);
                    });
                }
            }
            else
            {
                Log.Warning("ConfirmUpdateBtn::BindClickEvent go=nil!");
            }
        }

        UpgradeTipsContent = GetComponentByName<Text>("Label_Content");
        // Fills the size text once at load; OnQueryUserDownloadPatchFiles refreshes it before the
        // dialog is shown.
        UpdateUpgradeTips();
        enabled = true;
        return true;
    }

    void UnloadUI()
    {
        if (UIObject != null) GameObject.Destroy(UIObject);
        enabled = false;
    }

    void OnDownloadFileWriteError(object[] args)
    {
        if (!IsLoaded()) return;
        Hint.text = "写入更新文件失败，请清理空间后重启游戏!";
    }

    void OnCdnPatchFileInvalid(object[] args)
    {
        if (!IsLoaded()) return;
        Hint.text = string.Format("服务器版本文件无效,无法进行版本更新\n本地版本{0}, 服务器版本{1}"
            , GlobeVar.localVersion.ToString(), GlobeVar.serverVersion.ToString());
    }

    void OnVersionNeedInstallNewBinary(object[] args)
    {
        if (!IsLoaded()) return;
        Hint.text = string.Format("与服务器版本不一致，请安装新版本\n本地版本{0}, 服务器版本{1}"
            , GlobeVar.binaryVersion.ToString(), GlobeVar.serverVersion.ToString());
        // If args[0] is null or not a string, the button still appears, but OnOpenInstallBinaryWeb
        // then opens nothing.
        installUrl = args[0] as string;
        if (InstallNewBinaryBtn != null)
        {
            InstallNewBinaryBtn.SetActive(true);
        }
    }

    void OnServerVersionFileDownloadFail(object[] args)
    {
        if (!IsLoaded()) return;
        // The message depends on connectivity: with a network it reports that a connection is in
        // progress; without one it asks the user to turn the network on.
        if (SystemUtils.IsNetworkEnable())
            Hint.text = "正在连接服务器..";
        else
            Hint.text = "请打开网络连接";
    }

    void OnServerVersionFileInvalid(object[] args)
    {
        if (!IsLoaded()) return;
        Hint.text = "更新服务器版本文件非法";
    }

    void OnServerPatchFileDownloadStart(object[] args)
    {
        if (!IsLoaded()) return;
        Hint.text = "请稍等，正在更新..";
    }

    void OnServerPatchFileDownloadFail(object[] args)
    {
        if (!IsLoaded()) return;
        Hint.text = "请稍等，正在更新...";
    }

    void OnStartVersionPatchTask(object[] args)
    {
        if (!IsLoaded()) return;
        // args[0] must be a boxed int, because an unboxing cast to any other type throws.
        DownloadTotalNum = (int)args[0];
        if (ProgressMain != null) ProgressMain.SetActive(true);
    }

    void OnNewVersionBatchDownload(object[] args)
    {
        if (!IsLoaded()) return;
    }

    static string FormatSize(float sz)
    {
        // Picks the largest unit the value exceeds, e.g. 1536 is above 1024 but not above 1048576,
        // so it gives 1.50K.
        if (sz > 1024 * 1024)
        {
            return string.Format("{0:N2}M", sz / (1024 * 1024));
        }
        else if (sz > 1024)
        {
            return string.Format("{0:N2}K", sz / 1024);
        }
        return string.Format("{0:N2}B", sz);
    }

    void OnDownloadingFileProgress(object[] args)
    {
        if (!IsLoaded()) return;
        var name = (string)args[0];
        var progress = (float)args[1];
        // Events for any other file are ignored, including late events after OnDownloadingFileDone
        // has cleared the name.
        if (name == CurrentDownloadFile)
        {
            FileProgressBar.value = progress;
            // Shows bytes so far over the total; a 2097152-byte file at progress 0.25 reads
            // 512.00K/2.00M.
            FileProgressPrecent.text = FormatSize(CurrentDownloadFileSize * progress) + "/" + FormatSize(CurrentDownloadFileSize);

            // Maps the whole patch onto the upper half of the start bar: with 4 files, 1 done and
            // the current one at 0.5, this gives 0.25, then 0.375, then 0.5 + 0.1875 = 0.6875.
            float oneProgress = 1.0f / DownloadTotalNum;
            float currentProgress = (CurrentDownloadNum + progress) * oneProgress;
            float finalProgress = 0.5f + 0.5f * currentProgress;
            Eventer.Fire("GameStartProgressValue", finalProgress);
        }
    }

    void OnDownloadingFileDone(object[] args)
    {
        if (!IsLoaded()) return;
        // Counts the file toward overall progress and clears the name, so later progress events
        // for it are dropped.
        ++CurrentDownloadNum;
        FileProgressBar.value = 1.0f;
        CurrentDownloadFile = string.Empty;
        FileProgressPrecent.text = "100.00%";
    }

    void OnStartDownloadingFile(object[] args)
    {
        if (!IsLoaded()) return;
        string fileName = (string)args[0];
        // args[1] must be a boxed long, or the unboxing cast throws.
        CurrentDownloadFileSize = (long)args[1];
        FileProgressBar.value = 0f;
        CurrentDownloadFile = fileName;

        FileProgressName.text = string.Format("{0}", System.IO.Path.GetFileName(CurrentDownloadFile));
        // This placeholder text stays until the first progress event for this file replaces it.
        FileProgressPrecent.text = "正在获取更新文件信息";
    }

    void OnServerVersionFileDownloadStart(object[] args)
    {
        if (!IsLoaded()) return;
        if (!SystemUtils.IsNetworkEnable())
            Hint.text = "请打开网络连接";
        else
            Hint.text = "正在连接服务器...";
    }

    void OnEnterVersionCheck(object[] args)
    {
        // Counters are reset before each check so overall progress restarts from zero.
        DownloadTotalNum = 0;
        CurrentDownloadNum = 0;
        LoadUI();
    }

    void OnLeaveVersionCheck(object[] args)
    {
        if (!IsLoaded()) return;
        UnloadUI();
    }

    void OnQueryUserDownloadPatchFiles(object[] args)
    {
        // This handler skips IsLoaded and relies on the dialog reference, which is null until
        // LoadUI finds the dialog.
        if (UpdateQuaryDialog != null)
        {
            UpdateUpgradeTips();
            UpdateQuaryDialog.SetActive(true);
        }
    }

    public void OnStartDownloadPatchFile(GameObject obj)
    {
        // Tells the patch logic the user agreed, then hides the dialog.
        Eventer.Fire("UserConfirmDownloadPatchFile");
        if (UpdateQuaryDialog != null) UpdateQuaryDialog.SetActive(false);
    }

    public void OnOpenInstallBinaryWeb(GameObject obj)
    {
        if (!string.IsNullOrEmpty(installUrl))
            Application.OpenURL(installUrl);
    }

    protected override void OnDestroyEx()
    {
    }

    void OnGameVersionInitFailed(object[] args)
    {
        var closeCode = (int)args[0];
        // Any code other than these three leaves guiHintContent as it was, so OnGUI draws nothing
        // if it was empty.
        if (closeCode == VersionInitErrorCode.DATA_BAD)
        {
            guiHintContent = "游戏数据异常，请重新安装游戏";
        }
        else if (closeCode == VersionInitErrorCode.SPACE_NOT_ENOUGH)
        {
            guiHintContent = "存储空间不足，请清理后重启游戏";
        }
        else if (closeCode == VersionInitErrorCode.ENV_CHECK_FAIL)
        {
            guiHintContent = "运行环境检测失败，请尝试重新安装游戏";
        }
        LoadGuiFont();
        // Enabling the component lets OnGUI draw the message even when the panel was never loaded.
        enabled = true;
    }

    void LoadGuiFont()
    {
        // The font is loaded only once and reused on later failures.
        if (guiFont != null)
        {
            return;
        }
        var fontfile = ResourceMgr.Load("BinaryData/Assetbundle/UIFont_CN") as TextAsset;
        if (fontfile != null)
        {
            // The font comes from an asset bundle stored in a TextAsset's bytes; the asset name is
            // lowercased before the lookup.
            var textFontBundle = AssetBundle.CreateFromMemoryImmediate(fontfile.bytes);
            if (textFontBundle != null)
            {
                var assetname = "Font/Content".ToLower();
                guiFont = textFontBundle.LoadAsset(assetname) as Font;
            }
        }
    }

    void UpdateUpgradeTips()
    {
        if (UpgradeTipsContent)
        {
            // The size comes from AutoPatchServer's last download task and is stored in
            // DownloadTotalSize.
            DownloadTotalSize = AutoPatchServer.Ins.GetLastDownLoadFileTaskSize();
            UpgradeTipsContent.text = string.Format("游戏有新的内容（{0}）点击确定后开始更新", FormatSize(DownloadTotalSize));
        }
    }

    void OnGUI()
    {
        if (string.IsNullOrEmpty(guiHintContent))
        {
            return;
        }
        GUI.skin.font = guiFont;
        // Scales the font from a 720-pixel-high reference with integer math, e.g. 35 * 1080 / 720
        // = 52 on a 1080-pixel screen.
        guiStyle.fontSize = guiFontSize * Screen.height / 720;
        GUI.Label(new Rect(0, 0, Screen.width, Screen.height), guiHintContent, guiStyle);
    }
}
