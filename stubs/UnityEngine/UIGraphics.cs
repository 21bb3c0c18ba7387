// Stand-in for Unity's uGUI graphics (UnityEngine.UI): Graphic, MaskableGraphic, Text (prints its text to the console
// when it changes, so a run shows the screen), Image and RawImage.
using System;
using System.Text;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        Color graphicColor = Color.white;

        protected Graphic()
        {
            raycastTarget = true;
        }

        public virtual Color color { get { return graphicColor; } set { graphicColor = value; } }
        public bool raycastTarget { get; set; }
        public virtual Material material { get; set; }
        public virtual Texture mainTexture { get { return null; } }

        public Canvas canvas
        {
            get { return GetComponentInParent<Canvas>(); }
        }

        public virtual void SetAllDirty()
        {
        }

        public virtual void SetNativeSize()
        {
        }

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            Color c = color;
            c.a = alpha;
            color = c;
        }

        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            color = useAlpha ? targetColor : new Color(targetColor.r, targetColor.g, targetColor.b, color.a);
        }

        // "Root/Child/Leaf": the object's place in the hierarchy, used in console lines.
        internal static string PathOf(GameObject go)
        {
            if (go == null)
            {
                return "";
            }
            var sb = new StringBuilder(go.name);
            for (Transform t = go.transform.parent; t != null; t = t.parent)
            {
                sb.Insert(0, t.gameObject.name + "/");
            }
            return sb.ToString();
        }
    }

    public class MaskableGraphic : Graphic
    {
        protected MaskableGraphic()
        {
            maskable = true;
        }

        public bool maskable { get; set; }
    }

    public class Text : MaskableGraphic
    {
        string shownText = "";

        protected Text()
        {
            fontSize = 14;
            supportRichText = true;
            lineSpacing = 1f;
            alignment = TextAnchor.UpperLeft;
            horizontalOverflow = HorizontalWrapMode.Wrap;
            verticalOverflow = VerticalWrapMode.Truncate;
        }

        // A changed text is written to the console as "[Text <object path>] <text>".
        public virtual string text
        {
            get { return shownText; }
            set
            {
                string v = value ?? "";
                if (v == shownText)
                {
                    return;
                }
                shownText = v;
                Console.WriteLine("[Text " + PathOf(gameObject) + "] " + v);
            }
        }

        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool supportRichText { get; set; }
        public bool resizeTextForBestFit { get; set; }
        public int resizeTextMinSize { get; set; }
        public int resizeTextMaxSize { get; set; }
        public float lineSpacing { get; set; }
        public bool alignByGeometry { get; set; }
        public HorizontalWrapMode horizontalOverflow { get; set; }
        public VerticalWrapMode verticalOverflow { get; set; }

        public override Texture mainTexture { get { return null; } }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
        public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }

        float fill = 1f;

        protected Image()
        {
            fillCenter = true;
            fillClockwise = true;
        }

        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get { return overrideValue ?? sprite; } set { overrideValue = value; } }
        Sprite overrideValue;
        public Type type { get; set; }
        public FillMethod fillMethod { get; set; }
        public int fillOrigin { get; set; }
        public bool fillClockwise { get; set; }
        public bool fillCenter { get; set; }
        public bool preserveAspect { get; set; }
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }

        public override Texture mainTexture { get { return overrideSprite != null ? overrideSprite.texture : null; } }
    }

    public class RawImage : MaskableGraphic
    {
        protected RawImage()
        {
            uvRect = new Rect(0f, 0f, 1f, 1f);
        }

        public Texture texture { get; set; }
        public Rect uvRect { get; set; }

        public override Texture mainTexture { get { return texture; } }
    }
}

namespace UnityEngine
{
    public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
    public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }
}
