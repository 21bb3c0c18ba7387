// Stand-in for Unity's player loop (UnityEngine): the frame loop the host drives (Step/Run/RunUntil/Post/Reset/Quit/Stop) and the engine's object registry.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        class InvokeEntry
        {
            public MonoBehaviour target;
            public string method;
            public float due;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        internal static readonly Stopwatch clock = Stopwatch.StartNew();
        static double lastFrameClock;
        static volatile bool stopRequested;
        static bool quitRequested;
        static bool quitSent;
        internal static int mainThreadId = -1;

        // True after Stop() or Application.Quit(): Run/RunUntil return at once until Reset().
        public static bool IsStopped { get { return stopRequested; } }

        // Runs on the main thread at the start of the next frame (callable from any thread).
        public static void Post(Action action)
        {
            if (action != null) posted.Enqueue(action);
        }

        // Asks a running Run/RunUntil (on another thread) to return.
        public static void Stop() { stopRequested = true; }

        public static void Step()
        {
            mainThreadId = Thread.CurrentThread.ManagedThreadId;
            double now = clock.Elapsed.TotalSeconds;
            // The gap since the last Step is not capped at Time.maximumDeltaTime as Unity caps it,
            // so a host that waits long between steps gets one large deltaTime; the first frame
            // gets 0.
            float dt = Time.frameCount == 0 ? 0f : (float)(now - lastFrameClock);
            lastFrameClock = now;
            Time.frameCount++;
            Time.unscaledTime += dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;

            while (posted.TryDequeue(out Action action))
            {
                try { action(); }
                catch (Exception e) { Debug.LogException(e); }
            }

            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (mb.startSent || !mb.awakeSent || !mb.isActiveAndEnabled) continue;
                mb.startSent = true;
                Messages.Call(mb, "Start");
            }
            // Only Update and OnGUI are broadcast; FixedUpdate and LateUpdate, which Unity calls
            // every frame, are never sent by this loop.
            Broadcast("Update");
            CoroutineRunner.Tick();
            RunInvokes();
            // OnGUI runs once per frame here, while Unity calls it at least twice a frame, for the
            // layout and the repaint events.
            Broadcast("OnGUI");
            GUI.EndOnGUIFrame();

            CoroutineRunner.EndOfFrame();
            foreach (Object o in pendingDestroy.ToList())
            {
                pendingDestroy.Remove(o);
                if (o) o.DestroyNow();
            }
            if (quitRequested)
            {
                Quit();
                stopRequested = true;
            }
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (mb.startSent && mb.isActiveAndEnabled && Messages.Has(mb, message)) Messages.Call(mb, message);
        }

        // Steps frames about every 16 ms for the given real time (or until Stop()).
        public static void Run(float seconds)
        {
            var sw = Stopwatch.StartNew();
            while (!stopRequested && sw.Elapsed.TotalSeconds < seconds) Frame();
        }

        // Steps frames until done() is true (returns true) or the timeout passes (returns false).
        public static bool RunUntil(Func<bool> done, float timeoutSeconds)
        {
            var sw = Stopwatch.StartNew();
            while (!done())
            {
                if (stopRequested || sw.Elapsed.TotalSeconds >= timeoutSeconds) return false;
                Frame();
            }
            return true;
        }

        static void Frame()
        {
            double start = clock.Elapsed.TotalMilliseconds;
            Step();
            int rest = 16 - (int)(clock.Elapsed.TotalMilliseconds - start);
            if (rest > 0) Thread.Sleep(rest);
        }

        // Sends OnApplicationQuit to every behaviour (once).
        public static void Quit()
        {
            if (quitSent) return;
            quitSent = true;
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (!mb.isDestroyed && mb.awakeSent) Messages.Call(mb, "OnApplicationQuit");
        }

        internal static void RequestQuit() { quitRequested = true; }

        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (mb.isActiveAndEnabled && mb.awakeSent) Messages.Call(mb, "OnApplicationPause", paused);
        }

        // Destroys every object and clears all engine state (tests call it between cases).
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList())
                if (go && go.transform.parent == null) go.DestroyNow();
            objects.Clear();
            behaviours.Clear();
            pendingDestroy.Clear();
            invokes.Clear();
            CoroutineRunner.Clear();
            while (posted.TryDequeue(out _)) { }
            Time.ResetAll();
            lastFrameClock = clock.Elapsed.TotalSeconds;
            stopRequested = quitRequested = quitSent = false;
            mainThreadId = -1;
            SceneManager.ResetScenes();
            Application.ResetState();
            PlayerPrefs.ResetCache();
            AssetBundle.UnloadAll();
            MiscState.ResetAll();
        }

        // ---- registry ---------------------------------------------------------------------------

        internal static void Register(GameObject go) { objects.Add(go); }
        internal static void Unregister(GameObject go)
        {
            objects.Remove(go);
            behaviours.RemoveAll(b => ReferenceEquals(b.gameObject, go));
            invokes.RemoveAll(i => ReferenceEquals(i.target.gameObject, go));
        }
        internal static void AddBehaviour(MonoBehaviour mb) { behaviours.Add(mb); }
        internal static void RemoveBehaviour(MonoBehaviour mb)
        {
            behaviours.Remove(mb);
            invokes.RemoveAll(i => ReferenceEquals(i.target, mb));
        }
        internal static IEnumerable<GameObject> SceneObjects() { return objects.ToList(); }

        internal static void ScheduleDestroy(Object obj)
        {
            pendingDestroy.Add(obj);
        }

        // ---- Invoke timers ----------------------------------------------------------------------

        internal static void AddInvoke(MonoBehaviour mb, string method, float time)
        {
            invokes.Add(new InvokeEntry { target = mb, method = method, due = Time.time + time });
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToList())
            {
                if (!invokes.Contains(e) || e.due > Time.time) continue;
                invokes.Remove(e);
                if (e.target.isDestroyed) continue;
                if (Messages.Find(e.target.GetType(), e.method, 0) == null)
                    Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called.");
                else Messages.Call(e.target, e.method);
            }
        }
    }
}
