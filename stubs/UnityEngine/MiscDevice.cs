// Stand-in for Unity's device classes (UnityEngine): Screen (settable size, default 1280x720), SystemInfo (read from
// this machine), QualitySettings (the level kept in memory).
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public sealed class Screen
    {
        static int screenWidth = 1280;
        static int screenHeight = 720;

        /// <summary>
        /// Width and height can be set here, while in Unity they are read-only.
        /// </summary>
        public static int width { get { return screenWidth; } set { screenWidth = Math.Max(1, value); } }
        public static int height { get { return screenHeight; } set { screenHeight = Math.Max(1, value); } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        internal static void ResetState()
        {
            screenWidth = 1280;
            screenHeight = 720;
            sleepTimeout = SleepTimeout.SystemSetting;
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The fullscreen argument is ignored and the new size takes effect at once, while
            // Unity also applies the fullscreen mode and switches resolution only after the
            // current frame.
            Screen.width = width;
            Screen.height = height;
        }
    }

    public sealed class SystemInfo
    {
        static string uniqueId;

        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }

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
        /// <summary>
        /// These names are fixed here, while Unity reads the quality levels from the project's
        /// settings.
        /// </summary>
        static readonly string[] levelNames = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        static int level = 3;

        public static string[] names { get { return (string[])levelNames.Clone(); } }

        internal static void ResetState()
        {
            level = 3;
        }

        public static int GetQualityLevel()
        {
            return level;
        }

        // An index outside names is ignored, as in Unity.
        public static void SetQualityLevel(int index)
        {
            if (index < 0 || index >= levelNames.Length)
            {
                return;
            }
            level = index;
        }
    }
}
