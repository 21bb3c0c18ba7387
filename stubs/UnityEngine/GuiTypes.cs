// Stand-in for Unity's immediate-mode GUI types (UnityEngine): GUIStyle, GUIStyleState, GUIContent, GUISkin, TextAnchor, FontStyle.
namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5,
        LowerLeft = 6, LowerCenter = 7, LowerRight = 8
    }

    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
        public Texture2D background;

        internal GUIStyleState Copy()
        {
            return new GUIStyleState { textColor = textColor, background = background };
        }
    }

    public class GUIStyle
    {
        public GUIStyle()
        {
            name = "";
            normal = new GUIStyleState();
            hover = new GUIStyleState();
            active = new GUIStyleState();
            focused = new GUIStyleState();
            richText = true;
        }

        public GUIStyle(GUIStyle other)
        {
            name = other.name;
            normal = other.normal.Copy();
            hover = other.hover.Copy();
            active = other.active.Copy();
            focused = other.focused.Copy();
            font = other.font;
            fontSize = other.fontSize;
            fontStyle = other.fontStyle;
            alignment = other.alignment;
            wordWrap = other.wordWrap;
            richText = other.richText;
            clipping = other.clipping;
            fixedWidth = other.fixedWidth;
            fixedHeight = other.fixedHeight;
            stretchWidth = other.stretchWidth;
            stretchHeight = other.stretchHeight;
        }

        public static GUIStyle none { get { return new GUIStyle(); } }

        public string name { get; set; }
        public GUIStyleState normal { get; set; }
        public GUIStyleState hover { get; set; }
        public GUIStyleState active { get; set; }
        public GUIStyleState focused { get; set; }
        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool wordWrap { get; set; }
        public bool richText { get; set; }
        public TextClipping clipping { get; set; }
        public float fixedWidth { get; set; }
        public float fixedHeight { get; set; }
        public bool stretchWidth { get; set; }
        public bool stretchHeight { get; set; }

        public static implicit operator GUIStyle(string str)
        {
            GUISkin skin = GUI.skin;
            switch ((str ?? "").ToLowerInvariant())
            {
                case "button": return skin.button;
                case "box": return skin.box;
                case "textfield": return skin.textField;
                case "toggle": return skin.toggle;
                case "window": return skin.window;
                default: return skin.label;
            }
        }
    }

    public enum TextClipping { Overflow = 0, Clip = 1 }

    public class GUIContent
    {
        public GUIContent() : this("", null, "") { }
        public GUIContent(string text) : this(text, null, "") { }
        public GUIContent(Texture image) : this("", image, "") { }
        public GUIContent(string text, Texture image) : this(text, image, "") { }
        public GUIContent(string text, string tooltip) : this(text, null, tooltip) { }

        public GUIContent(string text, Texture image, string tooltip)
        {
            this.text = text;
            this.image = image;
            this.tooltip = tooltip;
        }

        public GUIContent(GUIContent src) : this(src.text, src.image, src.tooltip) { }

        public static GUIContent none { get { return new GUIContent(""); } }

        public string text { get; set; }
        public Texture image { get; set; }
        public string tooltip { get; set; }
    }

    public sealed class GUISkin : Object
    {
        public GUISkin()
        {
            label = new GUIStyle { name = "label", wordWrap = true };
            button = new GUIStyle { name = "button", alignment = TextAnchor.MiddleCenter };
            box = new GUIStyle { name = "box", alignment = TextAnchor.UpperCenter };
            textField = new GUIStyle { name = "textfield" };
            toggle = new GUIStyle { name = "toggle" };
            window = new GUIStyle { name = "window" };
            foreach (GUIStyle s in new[] { label, button, box, textField, toggle, window })
            {
                s.normal.textColor = Color.white;
            }
        }

        public Font font { get; set; }
        public GUIStyle label { get; set; }
        public GUIStyle button { get; set; }
        public GUIStyle box { get; set; }
        public GUIStyle textField { get; set; }
        public GUIStyle toggle { get; set; }
        public GUIStyle window { get; set; }
    }
}
