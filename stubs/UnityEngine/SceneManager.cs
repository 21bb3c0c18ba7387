// Stand-in for Unity's SceneManagement (UnityEngine.SceneManagement): scenes as plain state; one first scene exists at start.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        readonly int handleField;

        internal Scene(int handle) { handleField = handle; }

        public int handle { get { return handleField; } }
        public string name { get { return SceneManager.Info(handle)?.name; } }

        public GameObject[] GetRootGameObjects()
        {
            int ownHandle = handleField;
            return EngineLoop.SceneObjects().Where(g => g.transform.parent == null && !g.isTemplate && g.sceneHandle == ownHandle && !g.dontDestroyOnLoad).ToArray();
        }

        public override bool Equals(object other) { return other is Scene s && s.handle == handle; }
        public override int GetHashCode() { return handle; }
    }

    public static class SceneManager
    {
        internal class SceneInfo
        {
            public int handle;
            public string name;
        }

        static readonly List<SceneInfo> scenes = new List<SceneInfo>();
        static int nextHandle;
        static SceneInfo active;

        public static event Action<Scene, Scene> activeSceneChanged;

        static SceneManager() { ResetScenes(); }

        internal static void ResetScenes()
        {
            scenes.Clear();
            active = new SceneInfo { handle = ++nextHandle, name = "Main" };
            scenes.Add(active);
        }

        internal static int ActiveHandle { get { return active.handle; } }
        internal static SceneInfo Info(int handle) { return scenes.FirstOrDefault(s => s.handle == handle); }

        public static int sceneCount { get { return scenes.Count; } }
        public static Scene GetSceneAt(int index) { return new Scene(scenes[index].handle); }

        // As in Unity, the load happens at the start of the next frame.
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            EngineLoop.Post(() => LoadNow(sceneName, mode));
        }

        static void LoadNow(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (SceneInfo s in scenes.ToList()) Unload(s);
            // Any scene name loads here as an empty scene, while Unity logs an error and loads
            // nothing for a scene that is not in the build settings.
            var info = new SceneInfo { handle = ++nextHandle, name = sceneName };
            scenes.Add(info);
            Scene scene = new Scene(info.handle);
            if (mode == LoadSceneMode.Single)
            {
                Scene old = new Scene(active.handle);
                active = info;
                Time.LevelLoaded();
                activeSceneChanged?.Invoke(old, scene);
            }
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            SceneInfo info = scenes.FirstOrDefault(s => s.name == sceneName);
            return info == null ? null : UnloadAsync(info);
        }

        static AsyncOperation UnloadAsync(SceneInfo info)
        {
            if (scenes.Count == 1)
            {
                Debug.LogError("Unloading the last loaded scene " + info.name + " is not supported.");
                return null;
            }
            var op = new AsyncOperation();
            EngineLoop.Post(() => { Unload(info); op.Complete(); });
            return op;
        }

        // Destroys the scene's objects (not the DontDestroyOnLoad ones) and drops it.
        static void Unload(SceneInfo info)
        {
            if (!scenes.Remove(info)) return;
            foreach (GameObject go in new Scene(info.handle).GetRootGameObjects()) Object.DestroyImmediate(go);
            if (active == info && scenes.Count > 0) active = scenes[0];
        }
    }
}
