// Stand-in for Unity's immediate-mode GUI (UnityEngine): labels and buttons are written to the console
// when their text changes, and a button reports a press when the host has tapped its label with GUI.Tap.
//
// Frame contract (EngineLoop): after the OnGUI pass of each frame call GUI.EndOnGUIFrame(); EngineLoop.Reset
// calls GUI.ResetState().
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUI
    {
        class PendingTap
        {
            public string label;
            public int frame;
        }

        static readonly object tapLock = new object();
        static readonly List<PendingTap> taps = new List<PendingTap>();
        // Last text written per on-screen element, and the elements drawn in the current pass.
        static readonly Dictionary<string, string> shown = new Dictionary<string, string>();
        static readonly HashSet<string> drawn = new HashSet<string>();
        static readonly Dictionary<string, int> occurrences = new Dictionary<string, int>();
        static GUISkin currentSkin;

        public static GUISkin skin
        {
            get { return currentSkin ?? (currentSkin = new GUISkin()); }
        }

        // Host side: presses the button showing this label (case-insensitive, trimmed) at the next OnGUI pass.
        // Callable from any thread; a tap no button took during a whole pass is dropped.
        public static void Tap(string label)
        {
            lock (tapLock)
            {
                taps.Add(new PendingTap { label = (label ?? "").Trim(), frame = Time.frameCount });
            }
        }

        // Called by the frame loop after every OnGUI pass.
        public static void EndOnGUIFrame()
        {
            int frame = Time.frameCount;
            lock (tapLock)
            {
                taps.RemoveAll(t => t.frame < frame);
            }
            var gone = new List<string>();
            foreach (string key in shown.Keys)
            {
                if (!drawn.Contains(key))
                {
                    gone.Add(key);
                }
            }
            foreach (string key in gone)
            {
                shown.Remove(key);
            }
            drawn.Clear();
            occurrences.Clear();
        }

        // Clears taps, shown texts and the skin (EngineLoop.Reset).
        public static void ResetState()
        {
            lock (tapLock)
            {
                taps.Clear();
            }
            shown.Clear();
            drawn.Clear();
            occurrences.Clear();
            currentSkin = null;
        }

        // The element's key: kind, place and how many times that place was drawn before in this pass.
        internal static string KeyOf(string kind, string place)
        {
            string key = kind + " " + place;
            int n;
            occurrences.TryGetValue(key, out n);
            occurrences[key] = n + 1;
            return n == 0 ? key : key + "#" + n;
        }

        internal static void Show(string kind, string key, string text)
        {
            text = text ?? "";
            drawn.Add(key);
            string last;
            if (shown.TryGetValue(key, out last) && last == text)
            {
                return;
            }
            shown[key] = text;
            if (text.Length > 0)
            {
                Console.WriteLine("[" + kind + "] " + text);
            }
        }

        internal static bool TakeTap(string label)
        {
            string wanted = (label ?? "").Trim();
            lock (tapLock)
            {
                int i = taps.FindIndex(t => string.Equals(t.label, wanted, StringComparison.OrdinalIgnoreCase));
                if (i < 0)
                {
                    return false;
                }
                taps.RemoveAt(i);
            }
            return true;
        }

        static string Place(Rect r)
        {
            return string.Format("{0},{1},{2},{3}", r.x, r.y, r.width, r.height);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Show("GUI.Label", KeyOf("label", Place(position)), text);
        }

        public static bool Button(Rect position, string text)
        {
            Show("GUI.Button", KeyOf("button", Place(position)), text);
            return TakeTap(text);
        }
    }
}
