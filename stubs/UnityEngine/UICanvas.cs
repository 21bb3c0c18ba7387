// Stand-in for Unity's Canvas (UnityEngine) and CanvasScaler, GraphicRaycaster, ScrollRect (UnityEngine.UI): plain state.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    public sealed class Canvas : Behaviour
    {
        Canvas()
        {
            scaleFactor = 1f;
            referencePixelsPerUnit = 100f;
            planeDistance = 100f;
            sortingLayerName = "Default";
        }

        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public bool overrideSorting { get; set; }
        public bool pixelPerfect { get; set; }
        public float scaleFactor { get; set; }
        public float referencePixelsPerUnit { get; set; }
        public float planeDistance { get; set; }
        public string sortingLayerName { get; set; }
        public int sortingLayerID { get; set; }

        public int sortingOrder { get; set; }

        public bool isRootCanvas
        {
            get { return transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null; }
        }

        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (Transform t = transform.parent; t != null; t = t.parent)
                {
                    Canvas c = t.GetComponent<Canvas>();
                    if (c != null)
                    {
                        root = c;
                    }
                }
                return root;
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize = 0, ScaleWithScreenSize = 1, ConstantPhysicalSize = 2 }
        public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }

        protected CanvasScaler()
        {
            scaleFactor = 1f;
            referenceResolution = new Vector2(800f, 600f);
            referencePixelsPerUnit = 100f;
        }

        public ScaleMode uiScaleMode { get; set; }
        public ScreenMatchMode screenMatchMode { get; set; }
        public Vector2 referenceResolution { get; set; }
        public float matchWidthOrHeight { get; set; }
        public float scaleFactor { get; set; }
        public float referencePixelsPerUnit { get; set; }
    }

    public class GraphicRaycaster : UIBehaviour
    {
        public enum BlockingObjects { None = 0, TwoD = 1, ThreeD = 2, All = 3 }

        protected GraphicRaycaster()
        {
            ignoreReversedGraphics = true;
        }

        public bool ignoreReversedGraphics { get; set; }
        public BlockingObjects blockingObjects { get; set; }
    }

    public class ScrollRect : UIBehaviour
    {
        public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }

        public class ScrollRectEvent : UnityEvent<Vector2> { }

        Vector2 position = new Vector2(0f, 1f);

        protected ScrollRect()
        {
            horizontal = true;
            vertical = true;
            inertia = true;
            elasticity = 0.1f;
            decelerationRate = 0.135f;
            scrollSensitivity = 1f;
            movementType = MovementType.Elastic;
            onValueChanged = new ScrollRectEvent();
        }

        public bool horizontal { get; set; }
        public bool vertical { get; set; }
        public bool inertia { get; set; }
        public float elasticity { get; set; }
        public float decelerationRate { get; set; }
        public float scrollSensitivity { get; set; }
        public MovementType movementType { get; set; }
        public Vector2 velocity { get; set; }
        public Scrollbar horizontalScrollbar { get; set; }
        public Scrollbar verticalScrollbar { get; set; }
        public ScrollRectEvent onValueChanged { get; set; }

        // 0..1 per axis (y = 1 is the top); a change moves the scrollbars and fires onValueChanged.
        public Vector2 normalizedPosition
        {
            get { return position; }
            set
            {
                Vector2 v = new Vector2(horizontal ? Mathf.Clamp01(value.x) : position.x, vertical ? Mathf.Clamp01(value.y) : position.y);
                if (v == position)
                {
                    return;
                }
                position = v;
                if (horizontalScrollbar != null)
                {
                    horizontalScrollbar.value = v.x;
                }
                if (verticalScrollbar != null)
                {
                    verticalScrollbar.value = v.y;
                }
                onValueChanged.Invoke(v);
            }
        }

        public float horizontalNormalizedPosition
        {
            get { return position.x; }
            set { normalizedPosition = new Vector2(value, position.y); }
        }

        public float verticalNormalizedPosition
        {
            get { return position.y; }
            set { normalizedPosition = new Vector2(position.x, value); }
        }

        public void StopMovement()
        {
            velocity = Vector2.zero;
        }
    }
}
