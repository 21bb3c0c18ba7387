// Stand-in for Unity's immediate-mode GUI types (UnityEngine): GUIStyle, GUIStyleState, GUISkin, TextAnchor.
namespace UnityEngine
{
    public enum TextAnchor
    {
        /// <summary>
        /// Unity's TextAnchor has nine values; only MiddleCenter is defined here, with Unity's
        /// value.
        /// </summary>
        MiddleCenter = 4
    }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyle()
        {
            normal = new GUIStyleState();
        }

        public GUIStyleState normal { get; set; }
        public int fontSize { get; set; }
        public TextAnchor alignment { get; set; }
    }

    public sealed class GUISkin : Object
    {
        public Font font { get; set; }
    }
}
