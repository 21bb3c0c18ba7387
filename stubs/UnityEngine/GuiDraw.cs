// Stand-in for Unity's immediate-mode GUI and GUILayout (UnityEngine): labels and buttons are written to the console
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
            set { currentSkin = value; }
        }

        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;
        public static bool changed { get; set; }
        public static int depth { get; set; }
        public static string tooltip { get; set; } = "";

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
            color = backgroundColor = contentColor = Color.white;
            enabled = true;
            changed = false;
            depth = 0;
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
            if (!enabled)
            {
                return false;
            }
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
            changed = true;
            return true;
        }

        static string Place(Rect r)
        {
            return string.Format("{0},{1},{2},{3}", r.x, r.y, r.width, r.height);
        }

        static string TextOf(GUIContent content)
        {
            return content != null ? content.text : "";
        }

        public static void Label(Rect position, string text) { Label(position, new GUIContent(text), skin.label); }
        public static void Label(Rect position, string text, GUIStyle style) { Label(position, new GUIContent(text), style); }
        public static void Label(Rect position, GUIContent content) { Label(position, content, skin.label); }

        public static void Label(Rect position, GUIContent content, GUIStyle style)
        {
            Show("GUI.Label", KeyOf("label", Place(position)), TextOf(content));
        }

        public static void Box(Rect position, string text) { Box(position, new GUIContent(text), skin.box); }
        public static void Box(Rect position, string text, GUIStyle style) { Box(position, new GUIContent(text), style); }
        public static void Box(Rect position, GUIContent content) { Box(position, content, skin.box); }

        public static void Box(Rect position, GUIContent content, GUIStyle style)
        {
            Show("GUI.Box", KeyOf("box", Place(position)), TextOf(content));
        }

        public static bool Button(Rect position, string text) { return Button(position, new GUIContent(text), skin.button); }
        public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, new GUIContent(text), style); }
        public static bool Button(Rect position, GUIContent content) { return Button(position, content, skin.button); }

        public static bool Button(Rect position, GUIContent content, GUIStyle style)
        {
            string text = TextOf(content);
            Show("GUI.Button", KeyOf("button", Place(position)), text);
            return TakeTap(text);
        }

        // No keyboard: the text comes back as given.
        public static string TextField(Rect position, string text) { return TextField(position, text, -1, skin.textField); }
        public static string TextField(Rect position, string text, int maxLength) { return TextField(position, text, maxLength, skin.textField); }
        public static string TextField(Rect position, string text, GUIStyle style) { return TextField(position, text, -1, style); }

        public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
        {
            text = text ?? "";
            if (maxLength >= 0 && text.Length > maxLength)
            {
                text = text.Substring(0, maxLength);
            }
            Show("GUI.TextField", KeyOf("textfield", Place(position)), text);
            return text;
        }

        public static bool Toggle(Rect position, bool value, string text)
        {
            Show("GUI.Toggle", KeyOf("toggle", Place(position)), text);
            return TakeTap(text) ? !value : value;
        }
    }

    public sealed class GUILayoutOption
    {
        internal readonly string kind;
        internal readonly float value;

        internal GUILayoutOption(string kind, float value)
        {
            this.kind = kind;
            this.value = value;
        }
    }

    // Layout calls keyed by their order in the pass (no real layout is computed).
    public class GUILayout
    {
        static int areaDepth;

        static string Next(string kind)
        {
            return GUI.KeyOf(kind, "layout");
        }

        public static GUILayoutOption Width(float width) { return new GUILayoutOption("width", width); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption("height", height); }
        public static GUILayoutOption MinWidth(float minWidth) { return new GUILayoutOption("minWidth", minWidth); }
        public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption("minHeight", minHeight); }
        public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption("expandWidth", expand ? 1 : 0); }
        public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption("expandHeight", expand ? 1 : 0); }

        public static void Label(string text, params GUILayoutOption[] options) { GUI.Show("GUI.Label", Next("label"), text); }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Show("GUI.Label", Next("label"), text); }
        public static void Label(GUIContent content, params GUILayoutOption[] options) { GUI.Show("GUI.Label", Next("label"), content != null ? content.text : ""); }
        public static void Box(string text, params GUILayoutOption[] options) { GUI.Show("GUI.Box", Next("box"), text); }

        public static bool Button(string text, params GUILayoutOption[] options) { return Button(text, GUI.skin.button, options); }

        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            GUI.Show("GUI.Button", Next("button"), text);
            return GUI.TakeTap(text);
        }

        public static bool Button(GUIContent content, params GUILayoutOption[] options)
        {
            return Button(content != null ? content.text : "", GUI.skin.button, options);
        }

        public static string TextField(string text, params GUILayoutOption[] options)
        {
            GUI.Show("GUI.TextField", Next("textfield"), text);
            return text ?? "";
        }

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
        {
            GUI.Show("GUI.Toggle", Next("toggle"), text);
            return GUI.TakeTap(text) ? !value : value;
        }

        public static void Space(float pixels) { }
        public static void FlexibleSpace() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndVertical() { }

        public static void BeginArea(Rect screenRect) { areaDepth++; }
        public static void BeginArea(Rect screenRect, GUIStyle style) { areaDepth++; }

        public static void EndArea()
        {
            if (areaDepth == 0)
            {
                throw new ArgumentException("You are popping more GUIClips than you are pushing. Make sure they are balanced.");
            }
            areaDepth--;
        }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
    }
}
