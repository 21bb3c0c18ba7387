// Stand-in for Unity's Time (UnityEngine): frame times advanced by EngineLoop.Step with real elapsed time.
namespace UnityEngine
{
    public class Time
    {
        static float levelLoadTime;

        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float realtimeSinceStartup { get { return (float)EngineLoop.clock.Elapsed.TotalSeconds; } }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }

        internal static void LevelLoaded() { levelLoadTime = time; }

        internal static void ResetAll()
        {
            deltaTime = time = unscaledTime = levelLoadTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}
