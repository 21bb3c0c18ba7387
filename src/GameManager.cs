/*
 * Drives startup and the top-level procedure state machine. OnEnable prepares directories and, in
 * release mode, loads the version config and keeps its return code. Start binds event handlers and
 * launches StartMainLogic, which in release mode loads the auto patch, checks that code and hands
 * off to file release or the version update check, and otherwise starts the game at once. Event
 * handlers only write nextState; Update copies it into currentState each frame and acts on it, so
 * a switch takes effect on the next frame. A relogin tears the game down and reruns
 * StartMainLogic, while in GPS_GAME each frame pumps Lua and incoming network messages.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public class GameManager : MonoBehaviourSingleton<GameManager>
{
    int initRetCode;
    public static GameEnum.GameGenresType CUR_GAME_TYPE = GameEnum.GameGenresType.GAMEGENRES_RESISTANCE;

    GameManager()
    {
        MonoBehaviourSingleton<GameManager>.instance = this;
    }

    /// <summary>
    /// Prefixes path with the folder of the current game type: "ui/main" under
    /// GAMEGENRES_RESISTANCE gives "ResistanceGame/ui/main", and a type matching no branch gives
    /// "/ui/main".
    /// </summary>
    public static string GenGameResPath(string path)
    {
        string path_head = string.Empty;
        if (GameManager.CUR_GAME_TYPE == GameEnum.GameGenresType.GAMEGENRES_INTEL)
        {
            path_head = "IntelGame";
        } else if (GameManager.CUR_GAME_TYPE == GameEnum.GameGenresType.GAMEGENRES_RESISTANCE)
        {
            path_head = "ResistanceGame";
        } else if (GameManager.CUR_GAME_TYPE == GameEnum.GameGenresType.GAMEGENRES_DETECTIVE)
        {
            path_head = "DetectiveGame";
        }
        return string.Format("{0}/{1}", path_head, path);
    }
    /// <summary>
    /// Unity calls OnEnable before Start, so initRetCode is set before StartMainLogic reads it.
    /// </summary>
    void OnEnable()
    {
        DirDefine.InitDirDefine();
        if (BuildSetting.ReleaseMode)
        {
            initRetCode = VfsHelper.InitConfig();
        }
    }

    /// <summary>
    /// Events are bound before the coroutine starts because, in release mode, StartMainLogic fires
    /// EnterVersionUpdateCheck and needs its handler in place.
    /// </summary>
    void Start()
    {
        fpsLastTime = Time.realtimeSinceStartup;

        InitOnlyOnceBeforeStartMainLogic();
        StartCoroutine(StartMainLogic());
    }

    /// <summary>
    /// If the debug canvas or its Canvas component is missing, returns early and leaves the debug
    /// text fields null.
    /// </summary>
    void Awake()
    {
        base.Awake();

        // get components
        Transform canvasDev = transform.Find("_DEV_INFO_CANVAS");
        if (null == canvasDev)
        {
            return;
        }

        debugCanvas = canvasDev.GetComponent<Canvas>();
        if (null == debugCanvas)
        {
            return;
        }

        Transform textFPSTransform = canvasDev.Find("TextFPS");
        if (null != textFPSTransform)
        {
            textFPS = textFPSTransform.GetComponent<Text>();
        }

        Transform textGridInfoTransform = canvasDev.Find("TextGridInfo");
        if (null != textGridInfoTransform)
        {
            textGridInfo = textGridInfoTransform.GetComponent<Text>();
        }
    }

    /// <summary>
    /// Called from Start only; a relogin reruns StartMainLogic but not this.
    /// </summary>
    void InitOnlyOnceBeforeStartMainLogic()
    {
        VfsManagerEditorHelper.SetupEditorHelper();

        BindEvents();
    }

    IEnumerator StartMainLogic()
    {
        LuaManager.Ins.Init();
        if (BuildSetting.ReleaseMode)
        {
            // Waits for the patch load to finish before checking initRetCode, so a config failure
            // is reported only after it.
            yield return ResourceMgr.Ins.LoadAutoPatch();
            // 初始化config失败
            if (initRetCode != VersionInitErrorCode.OK)
            {
                Log.Error("GameVersionInitFailed:{0}", initRetCode);
                Eventer.Fire("GameVersionInitFailed", initRetCode);
            }
            else
            {
                GameStartProgressBar.Show();
                // One frame lets the progress bar draw before the file release check.
                yield return new WaitForEndOfFrame();
                if (VfsHelper.IsNeedReleaseFile())
                {
                    ReleaseFileProcedure.Run();
                }
                else
                {
                    Eventer.Fire("GameStartProgressValue", 0.5f);
                    // 让进度条渲染更新一帧
                    yield return new WaitForEndOfFrame();
                    Eventer.Fire("EnterVersionUpdateCheck");
                }
            }
        }
        else
        {
            Log.Logic("GameManager: Not Release Version, start immediate...");
            StartGameLogic();
        }
    }

    void _EnterAutoPatch()
    {
        Eventer.Fire("EnterVersionCheck");
    }

    /// <summary>
    /// Clears the scope first so that binding again does not register each handler twice.
    /// </summary>
    void BindEvents()
    {
        scope.ClearEvent();
        // Handlers only set nextState; Update applies the switch on its next run.
        scope.Listen("SwitchToAutoPatchProcedure", delegate(object[] args)
        {
            nextState = GameProcedureState.GPS_AUTO_PATCH;
            Log.Logic("GameManager: Prepare switch to autoPatch procedure...");
        });

        scope.Listen("VersionUpdateFinished", delegate(object[] args)
        {
            SDKSender.SendSDKCommand("EventPoint", "GAME_VER_OK");
            nextState = GameProcedureState.GPS_LOAD_GAME;
            Log.Logic("GameManager: Prepare switch to game procedure...");
        });

        scope.Listen("EnterVersionUpdateCheck", (object[] args) =>
        {
            Log.Error("EnterVersionUpdateCheck handle:{0}", BuildSetting.FirstRunCheckVersionUpdate);
            if (BuildSetting.FirstRunCheckVersionUpdate)
            {
                // Both states are set so that Update, which copies nextState over currentState,
                // stays in GPS_AUTO_PATCH.
                currentState = GameProcedureState.GPS_AUTO_PATCH;
                nextState = GameProcedureState.GPS_AUTO_PATCH;
                _EnterAutoPatch();
            }
            else
            {
                Log.Error("GameManager: Not FirstRunCheckVersionUpdate, start immediate...");
                StartGameLogic();
            }
        });

        scope.Listen("GameReload", delegate(object[] args)
        {
            nextState = GameProcedureState.GPS_RELOGIN;
            Log.Logic("GameManager: Prepare switch to relogin procedure...");
        });

        scope.Listen("AutoOptimizePlayerShowStart", delegate (object[] args)
        {
            fpsAverageLowerLastTime = fpsAverageUpperLastTime = Time.realtimeSinceStartup;
            fpsAverageLowerCount = fpsAverageUpperCount = 0;
        });

        scope.Listen("AllResourceLoaded", delegate (object[] args)
        {
            LuaManager.Ins.StartLua();
        });
    }

    public uint CurrentFps
    {
        get { return fps; }
    }

    /// <summary>
    /// Call once per frame. Each call that finds the interval unfinished counts one frame. Once
    /// intervalSec has passed, it returns true with the integer average count / intervalSec and
    /// restarts the window without counting that frame. With intervalSec 2 and 119 counted frames,
    /// the average is 59.
    /// </summary>
    protected bool CheckFPSState(uint intervalSec, ref float fpsAverageLastTime, ref uint fpsAverageCount, out uint fpsAverage)
    {
        if (Time.realtimeSinceStartup >= fpsAverageLastTime + intervalSec)
        {
            fpsAverage = fpsAverageCount / intervalSec;
            fpsAverageCount = 0;
            fpsAverageLastTime = Time.realtimeSinceStartup;

            return true;
        }

        ++fpsAverageCount;
        fpsAverage = 0;

        return false;
    }

    /// <summary>
    /// GPS_LOAD_GAME runs StartGameLogic only once because that call sets nextState to GPS_GAME.
    /// GPS_RELOGIN sets nextState to GPS_NONE before restarting StartMainLogic so the unload is not
    /// repeated next frame.
    /// </summary>
    void Update()
    {
        currentState = nextState;
        switch (currentState)
        {
            case GameProcedureState.GPS_LOAD_GAME:
                StartGameLogic();
                break;
            case GameProcedureState.GPS_RELOGIN:
                UnloadGame();
                nextState = GameProcedureState.GPS_NONE;
                StartCoroutine(StartMainLogic());
                break;
            case GameProcedureState.GPS_GAME:
                LuaManager.Ins.UpdateLua();
                TcpManager.Ins.IncomingProtosCallback();
                break;
        }
    }

    /// <summary>
    /// The scene-change subscription added here pairs with UnloadGame, which removes it.
    /// </summary>
    void StartGameLogic()
    {
        Log.Logic("StartGameLogic...");
        nextState = GameProcedureState.GPS_GAME;
        ResourceMgr.Ins.LoadAllPackage();
        if (BuildSetting.ReleaseMode)
        {
            ResourceMgr.Ins.CalcuAllNeedLoadAssets();
            VFSManager.Ins.LoadAllPackage();
            Eventer.Fire("ClearGameStartProgressBar");
        }

        SceneManager.activeSceneChanged += SceneManager_activeSceneChanged;
    }

    /// <summary>
    /// Fires SceneLoadFinish to both C# and Lua listeners on each active scene change, then calls
    /// ResourceMgr.UnloadAssets(true).
    /// </summary>
    private void SceneManager_activeSceneChanged(Scene arg0, Scene arg1)
    {
        if (!string.IsNullOrEmpty(loadedEventName))
        {
            Eventer.Fire(loadedEventName);
            LuaFunSet.FireEvent(loadedEventName, null);
        }

        ResourceMgr.UnloadAssets(true);
    }

    /// <summary>
    /// Shutdown events fire first so listeners run while scenes, UI and packages still exist; FPS
    /// counters are reset so a restarted session begins from zero.
    /// </summary>
    void UnloadGame()
    {
        Log.Logic("UnloadGame");
        Eventer.Fire("GameShutdown");
        LuaFunSet.FireEvent("GameShutdown", null);

        ShutdownAssist.UnloadAllScene();
        ShutdownAssist.UnloadAllUI();

        VFSManager.Ins.UnloadAllPackage();

        SceneManager.activeSceneChanged -= SceneManager_activeSceneChanged;
        fpsLastTime = 0;
        fps = 0;
        fpsCount = 0;
        fpsAverageLowerLastTime = fpsAverageUpperLastTime = 0;
        fpsAverageLowerCount = fpsAverageUpperCount = 0;
    }

    protected override void OnDestroyEx()
    {
    }

    [HideInInspector]
    public uint frame = 0;

    Canvas debugCanvas;
    Text textFPS;
    Text textGridInfo;

    GameProcedureState currentState;
    /// <summary>
    /// Written by event handlers and StartGameLogic, and read by Update at the start of each frame.
    /// </summary>
    GameProcedureState nextState;

    public static uint FPS_AVERAGE_LOWER_SEC = 2;	// 统计性能用，显示均值过去2s的帧率
    public static uint FPS_AVERAGE_UPPER_SEC = 2;	// 统计性能用，显示均值最近2s的帧率
    float fpsLastTime;
    uint fps;
    uint fpsCount;
    float fpsAverageLowerLastTime;
    float fpsAverageUpperLastTime;
    uint fpsAverageLowerCount;
    uint fpsAverageUpperCount;

    /// <summary>
    /// A constant non-empty name, so the IsNullOrEmpty check in SceneManager_activeSceneChanged
    /// always passes.
    /// </summary>
    const string loadedEventName = "SceneLoadFinish";
    static CALLBACK lu;
}
