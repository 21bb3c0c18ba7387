/*
 * Tests the game's UI bindings, layered buttons and tab groups, text and camera effects, effect
 * and audio managers, and its animation, time, system, CSV, notice, CDN-pick, XML, root-object and
 * profiler helpers, by stepping frames and sending input. Input reaches components through
 * ExecuteEvents with a bare PointerEventData, and results visible to Lua are read back from
 * BootEvents or globals with TestWorld.Lua. Assets come from Bundle, which writes files under the
 * persistent folder and passes the folder to ResourceMgr's private handleBundle as a loaded
 * bundle, so the managers can load them by path. Tests that need a running Lua state call Boot
 * first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using LuaInterface;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class UiEffectsAndHelperTests
{
    // UIHelper is internal to the game, as are the Lua bindings that call it.
    static object UI(string method, params object[] args) => typeof(LuaFunSet).Assembly.GetType("UIHelper").GetMethod(method).Invoke(null, args);

    /// <summary>
    /// Sends one pointer event to the whole GameObject; ExecuteEvents calls it on the components
    /// there that handle T.
    /// </summary>
    static void Send<T>(Component c, ExecuteEvents.EventFunction<T> f) where T : IEventSystemHandler => ExecuteEvents.Execute(c.gameObject, new PointerEventData(null), f);

    // Binds handle h on a new widget T, fires it, and checks what Lua got as "LuaCallback".
    static void Fires<T>(string bind, double h, Action<T> fire, object value = null) where T : Component
    {
        T widget = new GameObject(bind, typeof(T)).GetComponent<T>();
        UI(bind, widget.gameObject, h);
        fire(widget);
        // Every bind writes the same LuaCallback entry, so each call checks only its own, latest
        // firing.
        Assert.Equal(h, TestWorld.Lua("return BootEvents.LuaCallback[1]"));
        if (value != null) Assert.Equal(value, TestWorld.Lua("return BootEvents.LuaCallback[2]"));
    }

    // A development-mode launch of the boot scene, run until Lua ticks.
    static void Boot()
    {
        TestWorld.Reset(false);
        BootScene.Create();
        Assert.True(TestWorld.RunUntilLua());
    }

    [Fact]
    public void EveryBindReachesLua()
    {
        Boot();
        Fires<Button>("BindClickEvent", 1, b => Send(b, ExecuteEvents.pointerClickHandler));
        // Adding two options and then setting value to 1 raises the change, and Lua receives the
        // index as a long.
        Fires<Dropdown>("BindDropDownChangeEvent", 2, d => { d.AddOptions(new List<string> { "a", "b" }); d.value = 1; }, 1L);
        Fires<InputField>("BindValueChangeEvent", 3, i => i.text = "x");
        // Activating and then deactivating the field produces an end-edit without any typing.
        Fires<InputField>("BindEndEditEvent", 4, i => { i.ActivateInputField(); i.DeactivateInputField(); });
        // The selected item's text, "pick", is the value passed on to Lua.
        Fires<UISelectList>("BindDDLEndEditEvent", 5, s => { s.items.Add("pick"); s.Select(0); }, "pick");
        Fires<UISelectList>("BindDDLEndClickEvent", 6, s => Send(s, ExecuteEvents.pointerClickHandler));
        // The toggle is switched through UIHelper's own SetToggleIsOn, and the bound callback
        // receives true.
        Fires<Toggle>("BindToggleSelect", 7, t => UI("SetToggleIsOn", t.gameObject, true), true);
        Fires<ScrollRectDrag>("BindScrollDragBegin", 8, s => Send(s, ExecuteEvents.beginDragHandler));
        Fires<ScrollRectDrag>("BindScrollDragEnd", 9, s => Send(s, ExecuteEvents.endDragHandler));
        Fires<BttonPressAndUp>("BindButtonPress", 10, b => Send(b, ExecuteEvents.pointerDownHandler));
        Fires<BttonPressAndUp>("BindButtonUp", 11, b => Send(b, ExecuteEvents.pointerUpHandler));
        // ToggleSelect should make this object the event system's current selection.
        GameObject focus = new GameObject("focus", typeof(Toggle));
        UI("ToggleSelect", focus);
        Assert.Same(focus, EventSystem.current.currentSelectedGameObject);
    }

    static T Layered<T>(Transform parent = null) where T : MultiLayerButton
    {
        // Each button gets three new layer objects named normal, press and disable; Shown reads
        // back which of them are active by these names.
        T b = new GameObject("button", typeof(T)).GetComponent<T>();
        b.transform.SetParent(parent);
        b.normalLayer = new GameObject("normal");
        b.pressLayer = new GameObject("press");
        b.disableLayer = new GameObject("disable");
        return b;
    }

    /// <summary>
    /// Joins each button's active layer names with '+' and the buttons with spaces; "press normal"
    /// means the first button shows only press and the second only normal.
    /// </summary>
    static string Shown(params MultiLayerButton[] bs) => string.Join(" ", bs.Select(b =>
        string.Join("+", new[] { b.normalLayer, b.pressLayer, b.disableLayer }.Where(l => l.activeSelf).Select(l => l.name))));

    static void Tap(Component c)
    {
        // Down then up, with no click event, which is why a button with isClick set does not
        // change.
        Send(c, ExecuteEvents.pointerDownHandler);
        Send(c, ExecuteEvents.pointerUpHandler);
    }

    [Fact]
    public void ButtonLayersAndTabGroups()
    {
        TestWorld.Reset();
        MultiLayerButton held = Layered<MultiLayerButton>(), clicked = Layered<MultiLayerButton>();
        Transform parent = new GameObject("tabs").transform;
        TabSelectBtn a = Layered<TabSelectBtn>(parent), b = Layered<TabSelectBtn>(parent), c = Layered<TabSelectBtn>(parent);
        TabSelectBtn other = Layered<TabSelectBtn>(parent), reverse = Layered<TabSelectBtn>();
        other.groupId = 1;
        // As the assertions below show, clicked switches only on a click, other starts checked in
        // its own group 1, and reverse unchecks on a second tap.
        clicked.isClick = other.check = reverse.reverse = true;
        // One step lets the components start before any event arrives.
        EngineLoop.Step();
        Send(held, ExecuteEvents.pointerDownHandler);
        Tap(clicked);
        // held shows press while it is down, and clicked still shows normal after down and up.
        Assert.Equal("press normal", Shown(held, clicked));
        Send(held, ExecuteEvents.pointerUpHandler);
        Send(clicked, ExecuteEvents.pointerClickHandler);
        // held returns to normal on release, and the click puts clicked into press.
        Assert.Equal("normal press", Shown(held, clicked));
        clicked.SetDisableState();
        Tap(a);
        Tap(b);
        c.SetDisableCheck(true);
        Tap(c);
        // Tapping a and then b in group 0 leaves only b pressed; c shows disable and ignores its
        // tap; other in group 1 keeps press.
        Assert.Equal("disable normal press disable press", Shown(clicked, a, b, c, other));
        a.Check();
        Tap(reverse);
        // Check moves group 0's press from b to a, and reverse, which has no parent, presses
        // without affecting a.
        Assert.Equal("press normal disable press press", Shown(a, b, c, other, reverse));
        Tap(reverse);
        Assert.False(reverse.check);
        a.SetDisableCheck(true);
        a.SetDisableCheck(false);
        c.SetDisableCheck(false);
        // Re-enabling a keeps its press, while c returns to normal rather than press.
        Assert.Equal("press normal normal", Shown(a, b, c));
    }

    [Fact]
    public void AlphaWriterRevealsThenRaisesItsEvent()
    {
        TestWorld.Reset();
        Text text = new GameObject("words", typeof(Text)).GetComponent<Text>();
        text.text = "Hello";
        AlphaWriterEffect writer = text.gameObject.AddComponent<AlphaWriterEffect>();
        // At 20 chars per second the five letters take about 0.25 s, well inside the 3 s wait.
        writer.charsPerSecond = 20;
        writer.myEvent = new UnityEvent();
        bool done = false;
        // The listener notes whether the full plain text is back at the moment the event is
        // raised.
        writer.myEvent.AddListener(() => done = text.text == "Hello");
        var seen = new HashSet<string>();
        Assert.True(EngineLoop.RunUntil(() => { seen.Add(text.text); return done; }, 3));
        // Hidden characters sit inside the color tag: one frame hides all five, and a later frame
        // shows "H" with the rest still hidden.
        Assert.Contains("<color=#00000000>Hello</color>", seen);
        Assert.Contains(seen, s => s.StartsWith("H") && s.Contains("<color=#00000000>"));
    }

    [Fact]
    public void CameraMatchLetterboxesOnce()
    {
        TestWorld.Reset();
        Screen.SetResolution(1080, 2400, true);
        Camera camera = new GameObject("camera", typeof(CameraMatch)).GetComponent<Camera>();
        EngineLoop.Step();
        Screen.SetResolution(720, 720, true);
        EngineLoop.Step();
        // Rects are compared by their printed form, so tiny float differences in the fields do not
        // fail the check.
        Assert.Equal(new Rect(0, 0.1f, 1, 0.8f).ToString(), camera.rect.ToString());
    }

    // Writes the files (text or bytes) into a bundle folder and hands it to ResourceMgr as loaded.
    static void Bundle(params (string path, object content)[] files)
    {
        string dir = Path.Combine(Application.persistentDataPath, "bundle");
        foreach (var f in files)
        {
            // Paths are placed under assets/resourceassets; a byte[] is written as it is, and
            // anything else is cast to string and written as UTF-8.
            string path = Path.Combine(dir, "assets/resourceassets", f.path);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, f.content as byte[] ?? Encoding.UTF8.GetBytes((string)f.content));
        }
        // handleBundle is private, so it is invoked by reflection with the folder loaded as a
        // bundle.
        typeof(ResourceMgr).GetMethod("handleBundle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ResourceMgr.Ins, new object[] { AssetBundle.LoadFromFile(dir) });
    }

    // An MP3 of that length: a 128 kbit/s frame header, then silence.
    static byte[] Mp3(float seconds) => new byte[] { 0xFF, 0xFB, 0x90 }.Concat(new byte[(int)(seconds * 16000)]).ToArray();

    static FxManager Fx()
    {
        TestWorld.Reset();
        // Each prefab file is a text line that names the object and its components.
        Bundle(("fx/glow.prefab", "Glow: UnityEngine.Canvas"), ("fx/gift.prefab", "Gift: UnityEngine.Canvas, UnityEngine.Animator"));
        FxManager fx = new GameObject("FxManager", typeof(FxManager)).GetComponent<FxManager>();
        EngineLoop.Step();
        return fx;
    }

    static int Order(FxBase fx) => fx.Effect.GetComponent<Canvas>().sortingOrder;

    [Fact]
    public void TimeFxOrdersCachesEndsAndClears()
    {
        FxManager mgr = Fx();
        FxBase first = mgr.PlayTimeFx(null, "fx/glow", 0.1f, 1, 1), second = mgr.PlayTimeFx(null, "fx/glow", 30, 1, 2);
        // The third play still gets its prefab after every package is unloaded, so the effect does
        // not depend on the bundle staying loaded.
        ResourceMgr.Ins.UnloadAllPackage();
        FxBase third = mgr.PlayTimeFx(null, "fx/glow", 30, 1, 3);
        // Sorting orders count up from 25000 in play order: 25000, 25001, 25002.
        Assert.Equal("25000 25001 25002", Order(first) + " " + Order(second) + " " + Order(third));
        // The 0.1 s effect ends within 3 s while the 30 s one is still alive.
        Assert.True(EngineLoop.RunUntil(() => first.Effect == null, 3) && second.Effect != null);
        Eventer.Fire("GameShutdown");
        EngineLoop.Step();
        Assert.True(second.Effect == null && third.Effect == null);
        // After GameShutdown clears every effect, numbering starts again at 25000.
        Assert.Equal(25000, Order(mgr.PlayTimeFx(null, "fx/glow", 30, 1, 1)));
    }

    [Fact]
    public void FxOrderingAndEvictionTies()
    {
        FxManager mgr = Fx();
        // The limit is set back to 10 in finally, even if an assertion fails.
        FxManager.ModifyFxLimitCount(0, 2);
        try
        {
            FxBase p5 = mgr.PlayTimeFx(null, "fx/glow", 30, 1, 5), p3 = mgr.PlayTimeFx(null, "fx/glow", 30, 1, 3);
            // The sleeps give plays with equal last arguments different start times, which decides
            // their order.
            Thread.Sleep(5);
            FxBase p4 = mgr.PlayTimeFx(null, "fx/glow", 30, 1, 4);
            // With the limit lowered, a play whose last argument is 1 is refused and returns null.
            Assert.Null(mgr.PlayTimeFx(null, "fx/glow", 30, 1, 1));
            Thread.Sleep(5);
            FxBase tie = mgr.PlayTimeFx(null, "fx/glow", 30, 1, 4);
            // CompareTo ranks by the last argument and, on a tie, places the earlier play lower:
            // p4 sits below the later tie.
            Assert.True(p4.CompareTo(tie) < 0 && tie.CompareTo(p4) > 0 && p3.CompareTo(p4) < 0 && p5.CompareTo(tie) > 0);
            Assert.NotNull(mgr.PlaySlotGiftFx("fx/gift", "a", "b", 30, 1, 0));
            EngineLoop.Step();
            // After one frame the two lowest-ranked, p3 and p4, are gone, and p5 and the later tie
            // remain.
            Assert.True(p3.Effect == null && p4.Effect == null && p5.Effect != null && tie.Effect != null);
        }
        finally
        {
            FxManager.ModifyFxLimitCount(0, 10);
        }
    }

    [Fact]
    public void SlotGiftFxMovesHitsThenWaits()
    {
        Boot();
        Bundle(("fx/gift.prefab", "Gift: UnityEngine.Canvas, UnityEngine.Animator"));
        FxManager mgr = FxManager.Ins;
        Transform seats = GameObject.Find("UGUIRoot/UGUIRootCanvas/ROOT_PANEL").transform;
        new GameObject("src").transform.SetParent(seats);
        Transform dst = new GameObject("dst").transform;
        dst.SetParent(seats);
        dst.position = new Vector3(30, 0, 0);
        FxBase gift = mgr.PlaySlotGiftFx("fx/gift", "src", "dst", 0.5f, 1, 1);
        // Gift effects start at sorting order 15000 rather than 25000.
        Assert.Equal(15000, Order(gift));
        bool midway = false;
        // Records whether the effect was ever seen between the two seats and waits until it
        // reaches dst's x of 30.
        Assert.True(EngineLoop.RunUntil(() => { float x = gift.Effect.transform.position.x; midway |= x > 0 && x < 30; return x == 30; }, 3));
        float arrived = Time.realtimeSinceStartup;
        Assert.True(midway && gift.Effect.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("ThrowGift_hit"));
        // The effect is removed no sooner than 0.4 s after arriving.
        Assert.True(EngineLoop.RunUntil(() => gift.Effect == null, 3) && Time.realtimeSinceStartup - arrived >= 0.4f);
    }

    [Fact]
    public void AudioMusicAndCappedFxSounds()
    {
        Boot();
        Bundle(("music/bgm.mp3", Mp3(5)), ("fx/hit.mp3", Mp3(0.1f)), ("fx/Audio/FxAudioPrefab.prefab", "FxAudio: UnityEngine.AudioSource"));
        AudioManager mgr = AudioManager.Ins;
        AudioSource music = mgr.GetComponent<AudioSource>();
        Assert.True(mgr.PlayMusic("music/bgm") && music.isPlaying && music.clip.name == "bgm");
        Assert.True(mgr.StopMusic() && !music.isPlaying);
        float played = Time.time;
        // Two plays of the same sound in one frame both report success.
        Assert.True(mgr.PlayFxAudio("fx/", "hit") && mgr.PlayFxAudio("fx/", "hit"));
        EngineLoop.Step();
        // After a step only one child source exists, so the repeat did not add a second one.
        Assert.True(mgr.transform.childCount == 1 && mgr.transform.GetChild(0).GetComponent<AudioSource>().isPlaying);
        // The child outlives the 0.1 s clip and is removed no sooner than 1.1 s after play.
        Assert.True(EngineLoop.RunUntil(() => mgr.transform.childCount == 0, 3) && Time.time - played >= 1.1f);
    }

    [Fact]
    public void AnimationUtilsOnAnimationAndAnimator()
    {
        TestWorld.Reset();
        GameObject go = new GameObject("anim", typeof(Animation), typeof(Animator));
        Animation anim = go.GetComponent<Animation>();
        anim.AddClip(new AnimationClip { length = 2 }, "run");
        anim.AddClip(new AnimationClip { length = 0.5f }, "jump");
        // Worked sum: run 2 + jump 0.5 + jump 0.5 = 3, so both play calls return the clip length.
        Assert.Equal(3f, AnimationUtils.PlayClipByName(go, "run") + AnimationUtils.PlayClip(go, "jump") + AnimationUtils.GetAnimationLength(go, "jump"));
        // Playing jump leaves run stopped, and PlayAnimation of run then stops jump.
        Assert.True(!anim.IsPlaying("run") && AnimationUtils.PlayAnimation(go, "run") && !anim.IsPlaying("jump"));
        Animator animator = go.GetComponent<Animator>();
        // Play fails while the Animator has no controller.
        Assert.False(AnimationUtils.Play(go, "win"));
        animator.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { new AnimationClip { name = "win", length = 3 } } };
        Assert.True(AnimationUtils.IsAnimatorInitialed(go) && AnimationUtils.Play(go, "win") && AnimationUtils.PlayFromPoint(go, "win", 0.5f));
        // normalizedTime 0.5 plus the 3 s length gives 3.5, compared to 3 decimal places.
        Assert.Equal(3.5f, animator.GetCurrentAnimatorStateInfo(0).normalizedTime + AnimationUtils.GetCurrentAnimatorLength(go), 3);
        Assert.True(AnimationUtils.SetSampleAnimation(go) && AnimationUtils.SetAnimatorActive(go, false) && !AnimationUtils.Play(go, "win"));
    }

    [Fact]
    public void TimeManagerTickAndLuaDateTables()
    {
        TestWorld.Reset();
        LuaManager.Ins.Init();
        TimeManager time = TimeManager.Ins;
        time.UpdateServerTick(1000000000);
        // NowTickInMS starts from the set tick and may advance by up to 1000 ms before this check.
        Assert.InRange(time.NowTickInMS, 1000000000L, 1000001000L);
        long tick = 1610000000;
        time.TransformTickToDate(tick, (LuaTable)TestWorld.Lua("D = {} return D"));
        // Expected text is local time formatted without zero padding, like the Lua fields.
        Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(tick).ToLocalTime().ToString("yyyy-M-d H:m:s"),
            TestWorld.Lua("return D.Year..'-'..D.Month..'-'..D.DayOfMonth..' '..D.Hour..':'..D.Minute..':'..D.Second"));
        time.TransformTickToDMY(tick, tick + 2 * 86400 + 3 * 3600 + 4 * 60 + 5, (LuaTable)TestWorld.Lua("S = {} return S"));
        time.TransformTickToDMY(tick, tick - 2 * 86400 - 5, (LuaTable)TestWorld.Lua("B = {} return B"));
        // A gap of 2d 3h 4m 5s gives 2 3 4 5, and minus 2 days and 5 s gives -2 0 0 -5, each part
        // carrying the sign.
        Assert.Equal("2 3 4 5 -2 0 0 -5", TestWorld.Lua("return table.concat({S.Day, S.Hour, S.Minute, S.Second, B.Day, B.Hour, B.Minute, B.Second}, ' ')"));
    }

    [Fact]
    public void SystemUtilsOnTheStandIns()
    {
        TestWorld.Reset();
        SystemUtils.SetQualityLevel(SystemUtils.GetQualityLevelCount() - 5);
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        // Setting the count minus 5 should read back as level 1; a carrier network counts as
        // enabled but not as wifi.
        Assert.True(SystemUtils.GetCurrentQualityLevel() == 1 && SystemUtils.IsNetworkEnable() && !SystemUtils.IsWifiEnable());
        Bundle(("mat/red.mat", "m"), ("tex/wood.png", "t"));
        GameObject go = new GameObject("mesh", typeof(MeshRenderer));
        // ChangeMat fails for a path that is not in the bundle.
        Assert.True(SystemUtils.ChangeMat(go, "mat/red") && SystemUtils.ChangeMatMainTexture(go, "tex/wood") && !SystemUtils.ChangeMat(go, "no"));
        Material mat = go.GetComponent<Renderer>().sharedMaterial;
        SystemUtils.SetClipBoardString("copied");
        // Material and texture take their names from the file names.
        Assert.Equal("red wood copied", mat.name + " " + mat.mainTexture.name + " " + SystemUtils.GetClipBoardString());
        SystemUtils.SetClipBoardString("");
        SystemUtils.RestartApp();
        Assert.True(com.unity3d.player.UnityPlayerActivity.RestartRequested);
        com.unity3d.player.UnityPlayerActivity.RestartRequested = false;
        // A fresh reset before QuitApp; after one step the loop reports itself stopped.
        TestWorld.Reset();
        SystemUtils.QuitApp();
        EngineLoop.Step();
        Assert.True(EngineLoop.IsStopped);
    }

    [Fact]
    public void CsvNoticeCdnParamsAndXml()
    {
        var csv = new CsvSplitLines();
        csv.Init(2, 3);
        csv.SetLine(0, new[] { "a", "b", "c" });
        csv.SetLine(1, new[] { "d" });
        // A short line leaves its later cells null, while a row or column outside Init's 2 by 3
        // returns "".
        Assert.True(csv.Get(0, 2) == "c" && csv.Get(1, 0) == "d" && csv.Get(1, 1) == null && csv.Get(2, 0) == "" && csv.Get(0, 3) == "");
        // A line longer than the three columns throws.
        Assert.Throws<IndexOutOfRangeException>(() => csv.SetLine(0, new[] { "1", "2", "3", "4" }));
        var notice = new NoticeFormatStr();
        // An empty list is rejected; otherwise the first entry becomes the key and the rest the
        // arguments.
        Assert.True(!notice.ParseStringInfo(new List<string>()) && notice.ParseStringInfo(new List<string> { "K", "x", "y" }));
        // Index 2 is past the two arguments and adds nothing to the text.
        Assert.Equal("K 2 y.", notice.strKey + " " + notice.GetArgsCount() + " " + notice.GetArgAt(1) + notice.GetArgAt(2) + ".");
        // Traced picks: "x" gives x, four sets of "a;b;c" give b, c, a, b, and two sets of "d"
        // give d, d.
        string picks = string.Concat(new[] { "x", "a;b;c", "a;b;c", "a;b;c", "a;b;c", "d", "d" }.Select(u => { GlobeVar.setCdnUrl(u); return GlobeVar.pickCdnUrl; }));
        GlobeVar.setCdnUrl("");
        GlobeVar.SetParam("testParam", "1");
        GlobeVar.SetParam("testParam", "2");
        GlobeVar.SetParam("", "3");
        // The second SetParam replaces the first, and GetParam for "" or an unknown name adds
        // nothing.
        Assert.Equal("xbcabdd 2.", picks + " " + GlobeVar.GetParam("testParam") + GlobeVar.GetParam("") + GlobeVar.GetParam("none") + ".");
        // The UTF-8 preamble in front of the XML must not stop parsing.
        var root = XmlReadHandle.ReadBytes(Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes("<r v=\"1\"><i a=\"u\"/></r>")).ToArray());
        Assert.Equal("1u.", root.GetAttribute("v") + root.FindChildByName("i").GetAttribute("a") + root.GetAttribute("no") + XmlReadHandle.GetAttribute(null, "v") + ".");
        // Malformed text and a missing file both give null.
        Assert.True(XmlReadHandle.ReadString("<r") == null && XmlReadHandle.ReadFile("/no/such.xml") == null);
    }

    [Fact]
    public void StablePropertyKeepsTheFirstObjectAcrossASceneLoad()
    {
        TestWorld.Reset();
        BootScene.Create();
        GameObject first = GameObject.Find("_ROOT");
        Assert.NotNull(first.GetComponent<SingletonStableProperty>());
        // The second object compares equal to null at once, and the first remains.
        Assert.True(new GameObject("second", typeof(SingletonStableProperty)) == null && first != null);
        GameObject scenery = new GameObject("scenery");
        // A Single load removes the loose object but keeps _ROOT together with its manager
        // children.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Room", UnityEngine.SceneManagement.LoadSceneMode.Single);
        EngineLoop.Step();
        Assert.True(scenery == null && first == GameObject.Find("_ROOT") && GameObject.Find("_ROOT/_MANAGER/GameManager") != null);
    }

    [Fact]
    public void ProfilerTickLogsEachFlagFromTheGamesLuaStateEveryTwoSeconds()
    {
        Boot();
        var logs = new List<string>();
        Application.logMessageReceivedThreaded += (text, stack, type) => logs.Add(text);
        var profiler = new GameObject("profiler", typeof(MemoryProfilerBehaviour)).GetComponent<MemoryProfilerBehaviour>();
        profiler.LogGameObjectsHoldByLua = profiler.LogRegistryObjects = true;
        string[] Lines(string head) => logs.Where(l => l.StartsWith(head)).Select(l => l.Substring(head.Length)).ToArray();
        Assert.True(EngineLoop.RunUntil(() => Lines("Lua registry entries: ").Length == 1, 3));
        float first = Time.unscaledTime;

        // A 100000-entry table should push Lua memory up by more than 1000 KB before the next log.
        TestWorld.Lua("Big = {} for i = 1, 100000 do Big[i] = i end");
        // Handing two GameObjects to Lua should raise the held-object count by exactly 2.
        LuaFunSet.FireEvent("Handed", new GameObject("goA"), new GameObject("goB"));
        Assert.True(EngineLoop.RunUntil(() => Lines("Lua registry entries: ").Length == 2, 3));
        // Consecutive logs come 2 to 2.5 s apart.
        Assert.InRange(Time.unscaledTime - first, 2f, 2.5f);
        int[] kb = Lines("Lua memory: ").Select(l => int.Parse(l.Replace(" KB", ""))).ToArray();
        int[] objects = Lines(".NET objects held by Lua: ").Select(int.Parse).ToArray();
        string[] names = Lines("GameObjects held by Lua: ");
        Assert.True(kb[0] > 0 && kb[1] > kb[0] + 1000, string.Join(" ", kb));
        Assert.Equal(objects[0] + 2, objects[1]);
        Assert.Equal(2, names.Length);
        // The first GameObject list was logged before goA existed, and the second lists both new
        // objects.
        Assert.True(!names[0].Contains("goA") && names[1].Contains("goA") && names[1].Contains("goB"), names[1]);
        Assert.True(int.Parse(Lines("Lua registry entries: ")[1]) > 0);
    }
}
