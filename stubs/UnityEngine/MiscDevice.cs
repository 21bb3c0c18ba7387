// Stand-in for Unity's device classes (UnityEngine): Screen (settable size, default 1280x720), SystemInfo (read from
// this machine), QualitySettings (levels and settings kept in memory).
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum ScreenOrientation
    {
        Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }

        public override string ToString() { return string.Format("{0} x {1} @ {2}Hz", width, height, refreshRate); }
    }

    public sealed class Screen
    {
        static int screenWidth = 1280;
        static int screenHeight = 720;

        public static int width { get { return screenWidth; } set { screenWidth = Math.Max(1, value); } }
        public static int height { get { return screenHeight; } set { screenHeight = Math.Max(1, value); } }
        public static float dpi { get; set; } = 160f;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static bool fullScreen { get; set; } = true;
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; } = true;
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;

        public static Resolution currentResolution
        {
            get { return new Resolution { width = screenWidth, height = screenHeight, refreshRate = 60 }; }
        }

        internal static void ResetState()
        {
            screenWidth = 1280;
            screenHeight = 720;
            dpi = 160f;
            orientation = ScreenOrientation.Portrait;
            sleepTimeout = SleepTimeout.SystemSetting;
            fullScreen = true;
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }

    public sealed class SystemInfo
    {
        static string uniqueId;
        static string cpuName;

        public static string deviceName { get { return Environment.MachineName; } }
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string graphicsDeviceName { get { return "Null Device"; } }
        public static string graphicsDeviceVendor { get { return "Unity Technologies"; } }
        public static int graphicsMemorySize { get { return 0; } }
        public static bool supportsVibration { get { return false; } }

        // The board's product name where the system tells it, else the architecture.
        public static string deviceModel
        {
            get
            {
                string product = ReadFirstLine("/sys/devices/virtual/dmi/id/product_name");
                return string.IsNullOrEmpty(product) ? RuntimeInformation.OSArchitecture + " PC" : product;
            }
        }

        // A 40-hex-digit id, stable per machine (from /etc/machine-id, else the machine and user name).
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (uniqueId == null)
                {
                    string seed = ReadFirstLine("/etc/machine-id") ?? ReadFirstLine("/var/lib/dbus/machine-id") ?? (Environment.MachineName + "/" + Environment.UserName);
                    using (SHA1 sha = SHA1.Create())
                    {
                        uniqueId = string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(seed)).Select(b => b.ToString("x2")));
                    }
                }
                return uniqueId;
            }
        }

        // Megabytes of memory this process can see.
        public static int systemMemorySize
        {
            get
            {
                string line = ReadLines("/proc/meminfo").FirstOrDefault(l => l.StartsWith("MemTotal:"));
                long kb;
                if (line != null && long.TryParse(new string(line.Where(char.IsDigit).ToArray()), out kb))
                {
                    return (int)(kb / 1024);
                }
                return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
            }
        }

        public static string processorType
        {
            get
            {
                if (cpuName == null)
                {
                    string line = ReadLines("/proc/cpuinfo").FirstOrDefault(l => l.StartsWith("model name"));
                    cpuName = line != null && line.Contains(':') ? line.Substring(line.IndexOf(':') + 1).Trim() : RuntimeInformation.ProcessArchitecture.ToString();
                }
                return cpuName;
            }
        }

        static string ReadFirstLine(string path)
        {
            string line = ReadLines(path).FirstOrDefault();
            return string.IsNullOrWhiteSpace(line) ? null : line.Trim();
        }

        static string[] ReadLines(string path)
        {
            try
            {
                return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
            }
            catch (Exception)
            {
                return new string[0];
            }
        }
    }

    public sealed class QualitySettings
    {
        static readonly string[] levelNames = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        static int level = 3;

        public static string[] names { get { return (string[])levelNames.Clone(); } }
        public static int vSyncCount { get; set; } = 1;
        public static int antiAliasing { get; set; }
        public static int masterTextureLimit { get; set; }
        public static int pixelLightCount { get; set; } = 2;

        internal static void ResetState()
        {
            level = 3;
            vSyncCount = 1;
            antiAliasing = 0;
            masterTextureLimit = 0;
            pixelLightCount = 2;
        }

        public static int GetQualityLevel()
        {
            return level;
        }

        // An index outside names is ignored, as in Unity.
        public static void SetQualityLevel(int index)
        {
            SetQualityLevel(index, true);
        }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            if (index < 0 || index >= levelNames.Length)
            {
                return;
            }
            level = index;
        }
    }
}
