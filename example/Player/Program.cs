// The host's part: creates the boot scene's objects as the scene would, then runs the engine
// stand-in's frame loop. Usage: Player [--dev] [--seconds N] [--data DIR]
//   --dev      turns BuildSetting.ReleaseMode off, as a development build would
//   --seconds  stops after N seconds (a scripted run); otherwise runs until Ctrl+C
//   --data     the persistent data folder (Application.persistentDataPath)
// Each line typed on standard input names an object whose Button is clicked, or a GUI button label.
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Player
{
    public static int Main(string[] args)
    {
        float seconds = 0;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--dev") BuildSetting.ReleaseMode = false;
            else if (args[i] == "--seconds") seconds = float.Parse(args[++i]);
            else if (args[i] == "--data") Application.persistentDataPath = System.IO.Path.GetFullPath(args[++i]);
        }
        BootScene.Create();
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; EngineLoop.Stop(); };
        new Thread(ReadTaps) { IsBackground = true }.Start();
        EngineLoop.Run(seconds > 0 ? seconds : float.MaxValue);
        EngineLoop.Quit();
        return 0;
    }

    static void ReadTaps()
    {
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string name = line.Trim();
            if (name.Length > 0) EngineLoop.Post(() => Tap(name));
        }
    }

    /// <summary>
    /// Clicks the Button of the object with that name, or else taps the GUI button with that label.
    /// </summary>
    public static void Tap(string name)
    {
        GameObject go = GameObject.Find(name);
        Button button = go != null ? go.GetComponent<Button>() : null;
        if (button != null) button.onClick.Invoke();
        else GUI.Tap(name);
    }
}

/// <summary>
/// The boot scene: the UI root with its canvas, panels and event system, and the managers under
/// _ROOT/_MANAGER (_ROOT kept across scene loads by its SingletonStableProperty).
/// </summary>
public static class BootScene
{
    public static void Create()
    {
        GameObject uiRoot = Add(null, "UGUIRoot", typeof(UGUIRootSingleton));
        GameObject canvas = Add(uiRoot, "UGUIRootCanvas", typeof(Canvas), typeof(UGUIRootCanvasSingleton));
        Add(canvas, "ROOT_PANEL");
        Add(canvas, "UPPER_PANEL");
        Add(uiRoot, "EventSystem", typeof(EventSystem));

        GameObject root = Add(null, "_ROOT", typeof(SingletonStableProperty));
        GameObject managers = Add(root, "_MANAGER");
        GameObject zego = Add(managers, "ZegoApiManager", typeof(IM.Zego.AVRoom.ZegoApiManager));
        Add(managers, "_SDK_MANAGER", typeof(SDKConfig));
        Type[] scene = {
            typeof(BugReport), typeof(AutoPatchUI), typeof(AutoPatchServer), typeof(PingComponent),
            typeof(FxManager), typeof(NativeManager), typeof(LoginManager), typeof(PayManager),
            typeof(UMengManager), typeof(UmengManager), typeof(AudioManager), typeof(VoiceManager),
            typeof(GameManager),
        };
        foreach (Type type in scene)
        {
            Add(managers, type.Name, type);
        }
        VoiceManager.Ins.zegoApiManager = zego.GetComponent<IM.Zego.AVRoom.ZegoApiManager>();
        AudioManager.Ins.gameObject.AddComponent<AudioSource>();
        FxManager.Ins.UIRoot = uiRoot;
        UnityEngine.Object.DontDestroyOnLoad(uiRoot);
    }

    /// <summary>
    /// Places the object in the hierarchy before its components wake, as a loaded scene does.
    /// </summary>
    static GameObject Add(GameObject parent, string name, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        foreach (Type type in components) go.AddComponent(type);
        return go;
    }
}
