// Stand-in for Unity's Application (UnityEngine): paths, platform, reachability, OpenURL, Quit and the log events Debug raises.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// The stub differs from Unity in these ways: platform, internetReachability,
    /// streamingAssetsPath and persistentDataPath have setters, which Unity does not offer.
    /// platform starts as Android whatever the host is.
    /// </summary>
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8,
        Android = 11
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static string projectRoot;
        static string persistentPath;
        static string cachePath;

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;

        // The folder holding Game.sln, found by walking up from the current directory or the program's folder.
        public static string projectRootPath
        {
            get
            {
                if (projectRoot == null)
                    projectRoot = FindRoot(Directory.GetCurrentDirectory()) ?? FindRoot(AppContext.BaseDirectory) ?? Directory.GetCurrentDirectory();
                return projectRoot;
            }
        }

        static string FindRoot(string dir)
        {
            for (var d = new DirectoryInfo(dir); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "Game.sln"))) return d.FullName;
            return null;
        }

        static string streamingPath;
        public static string streamingAssetsPath
        {
            get { return streamingPath ?? Path.Combine(projectRootPath, "Assets", "StreamingAssets"); }
            set { streamingPath = value; }
        }

        public static string persistentDataPath
        {
            // persistentDataPath and temporaryCachePath are fixed folders under the system temp
            // folder, shared by every run, rather than Unity's per-application folders.
            get { return persistentPath ?? (persistentPath = TempFolder("persistent")); }
            set { persistentPath = value; }
        }

        public static string temporaryCachePath
        {
            get { return cachePath ?? (cachePath = TempFolder("cache")); }
        }

        static string TempFolder(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "GameStandIn", name);
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// Only prints the address; Unity opens it in the browser or the matching app.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("[OpenURL] " + url);
        }

        // Sends OnApplicationQuit at the end of this frame and stops the loop.
        public static void Quit()
        {
            Console.WriteLine("[Application.Quit]");
            EngineLoop.RequestQuit();
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            if (EngineLoop.mainThreadId == -1 || EngineLoop.mainThreadId == Environment.CurrentManagedThreadId)
                Raise(logMessageReceived, condition, stackTrace, type);
            Raise(logMessageReceivedThreaded, condition, stackTrace, type);
        }

        static void Raise(LogCallback callback, string condition, string stackTrace, LogType type)
        {
            if (callback == null) return;
            foreach (LogCallback handler in callback.GetInvocationList())
            {
                try { handler(condition, stackTrace, type); }
                catch (Exception e) { Console.WriteLine("[Exception] log handler: " + e); }
            }
        }

        internal static void ResetState()
        {
            platform = RuntimePlatform.Android;
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            logMessageReceived = null;
            logMessageReceivedThreaded = null;
        }
    }
}
