/*
 * Shows a loading screen and a start progress bar that live across scene loads. Show creates a
 * host object; Awake registers event listeners; Start instantiates the two prefabs.
 * GameStartProgressValue moves the slider, and ClearGameStartProgressBar tears everything down.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 一个进度条
/// </summary>
public class GameStartProgressBar : MonoBehaviourEx
{
    GameObject progressBarRoot = null;
    GameObject waitTipLabel = null; // 长时间等待的提示
    GameObject progressBar = null;
    GameObject loadRoot = null;
    
    private void Awake()
    {
        // The host survives scene loads until ClearGameStartProgressBar destroys it.
        DontDestroyOnLoad(gameObject);
        scope.ClearEvent();
        scope.Listen("GameStartProgressValue", (object[] args)=>
        {
            float value = (float)args[0];
            SetLoadingUIProgress(value);
        });

        scope.Listen("ClearGameStartProgressBar", (object[] args)=> {
            GameObject.Destroy(gameObject); // 需要删除掉挂在上面的脚本以及自身，不然load游戏中回方法继续执行调用到其他方法
            if (progressBarRoot != null)
            {
                GameObject.Destroy(progressBarRoot);
            }
        });

        scope.Listen("GameStartProgressValue", (object[] args) =>
        {
            float value = (float)args[0];
            SetLoadingUIProgress(value);
        });

        scope.Listen("VersionUpdateFinished", (object[] args)=> { if (waitTipLabel) waitTipLabel.SetActive(false);});
        scope.Listen("EnterVersionCheck", (object[] args)=> { if (waitTipLabel) waitTipLabel.SetActive(false); });
    }

    void Start()
    {
        loadRoot = GameObjectHelper.AddChildPrefab2RootCanvas(GameManager.GenGameResPath("UILayout/AutoPatch/Internal/Loading/ReleaseFileUI"));
        if (loadRoot == null) UnityEngine.Debug.LogError("Can't AddPrefab ReleaseFileUI!");
        progressBarRoot = GameObjectHelper.AddChildPrefab2RootCanvas(GameManager.GenGameResPath("UILayout/AutoPatch/Internal/Loading/ProgressBarUI"));
        if (progressBarRoot)
        {
            // The progress_100 child must carry the Slider that SetLoadingUIProgress updates.
            progressBar = GameObjectHelper.FindChildByName(progressBarRoot, "progress_100");
        }
        if (progressBarRoot)
        {
            waitTipLabel = GameObjectHelper.FindChildByName(progressBarRoot, "WaitTipLabel");
        }
        SetLoadingUIProgress(0f);
    }

    void SetLoadingUIProgress(float value)
    {
        // Values outside 0 to 1 are clamped, e.g. 1.2 sets the slider to 1.
        var newvalue = Mathf.Clamp(value, 0, 1);
        if (progressBar != null)
        {
            var slider = progressBar.GetComponent<Slider>();
            if (slider != null) slider.value = newvalue;
        }
    }

    /// <summary>
    /// 初始化进度条
    /// </summary>
    public static void Show()
    {
        // Adding the component triggers Awake and then Start, which build the UI.
        GameObject proxy = new GameObject("__GameStartProgressBar__");
        proxy.AddComponent<GameStartProgressBar>();
        return;
    }
    protected override void OnDestroyEx()
    {
        if (loadRoot != null)
        {
            // This frees the ReleaseFileUI instance; the progress bar root is destroyed by the
            // ClearGameStartProgressBar handler.
            GameObject.Destroy(loadRoot);
        }
    }
}
