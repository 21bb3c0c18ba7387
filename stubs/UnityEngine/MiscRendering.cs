// Stand-in for Unity's rendering objects (UnityEngine): Shader, Material (named properties), Sprite, Font, Renderer
// (per-renderer material copy as in Unity) and Camera, all as plain state.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> byName = new Dictionary<string, Shader>();

        Shader()
        {
        }

        // The shader of that name (one object per name).
        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            lock (byName)
            {
                Shader s;
                if (!byName.TryGetValue(name, out s) || s == null)
                {
                    s = new Shader { name = name };
                    byName[name] = s;
                }
                return s;
            }
        }

        public bool isSupported { get { return true; } }
        public int maximumLOD { get; set; } = -1;
    }

    public class Material : Object
    {
        class Property
        {
            public string name;
            public object value;
        }

        List<Property> properties = new List<Property>();

        Material()
            : this(Shader.Find("Standard"))
        {
        }

        public Material(Shader shader)
        {
            this.shader = shader;
            renderQueue = 2000;
        }

        public Material(Material source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            name = source.name;
            CopyPropertiesFromMaterial(source);
        }

        public Shader shader { get; set; }
        public int renderQueue { get; set; }
        public string[] shaderKeywords { get; set; } = new string[0];

        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        object Get(string name)
        {
            Property p = properties.FirstOrDefault(x => x.name == name);
            return p != null ? p.value : null;
        }

        void Set(string name, object value)
        {
            Property p = properties.FirstOrDefault(x => x.name == name);
            if (p == null)
            {
                properties.Add(new Property { name = name, value = value });
            }
            else
            {
                p.value = value;
            }
        }

        public bool HasProperty(string name) { return properties.Any(x => x.name == name); }
        public void SetTexture(string name, Texture value) { Set(name, value); }
        public Texture GetTexture(string name) { return Get(name) as Texture; }
        public void SetColor(string name, Color value) { Set(name, value); }
        public Color GetColor(string name) { object v = Get(name); return v is Color ? (Color)v : (name == "_Color" ? Color.white : default(Color)); }
        public void SetFloat(string name, float value) { Set(name, value); }
        public float GetFloat(string name) { object v = Get(name); return v is float ? (float)v : 0f; }
        public void SetInt(string name, int value) { Set(name, (float)value); }
        public int GetInt(string name) { return (int)GetFloat(name); }

        public void EnableKeyword(string keyword)
        {
            if (!shaderKeywords.Contains(keyword))
            {
                shaderKeywords = shaderKeywords.Concat(new[] { keyword }).ToArray();
            }
        }

        public void DisableKeyword(string keyword) { shaderKeywords = shaderKeywords.Where(k => k != keyword).ToArray(); }
        public bool IsKeywordEnabled(string keyword) { return shaderKeywords.Contains(keyword); }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            shader = mat.shader;
            renderQueue = mat.renderQueue;
            shaderKeywords = (string[])mat.shaderKeywords.Clone();
            properties = mat.properties.Select(p => new Property { name = p.name, value = p.value }).ToList();
        }
    }

    public class Sprite : Object
    {
        Sprite()
        {
        }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect { get { return rect; } }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f);
        }

        // pivot is relative (0..1) as given; the sprite keeps it in pixels as Unity reports it.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            if (texture == null)
            {
                throw new ArgumentNullException("texture");
            }
            if (rect.xMax > texture.width || rect.yMax > texture.height || rect.x < 0f || rect.y < 0f)
            {
                throw new ArgumentException("Could not create sprite: the rect lies outside the texture.");
            }
            return new Sprite
            {
                name = texture.name,
                texture = texture,
                rect = rect,
                pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                pixelsPerUnit = pixelsPerUnit
            };
        }
    }

    public sealed class Font : Object
    {
        public Font()
        {
        }

        public Font(string name)
        {
            this.name = name;
        }

        public string[] fontNames { get; set; } = new string[0];
        public bool dynamic { get { return true; } }
        public int fontSize { get; set; }
    }

    public class Renderer : Component
    {
        Material[] shared = new Material[0];
        // Materials already copied for this renderer (Unity instantiates on first .material access).
        Material[] owned;

        protected Renderer()
        {
            enabled = true;
            receiveShadows = true;
            sortingLayerName = "Default";
        }

        public bool enabled { get; set; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; }
        public int sortingLayerID { get; set; }
        public bool receiveShadows { get; set; }
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool isVisible { get { return enabled && gameObject != null && gameObject.activeInHierarchy; } }

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set { sharedMaterials = new[] { value }; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])shared.Clone(); }
            set
            {
                shared = value != null ? (Material[])value.Clone() : new Material[0];
                owned = null;
            }
        }

        public Material material
        {
            get
            {
                Material[] m = materials;
                return m.Length > 0 ? m[0] : null;
            }
            set { sharedMaterial = value; owned = shared; }
        }

        // Each shared material is copied once ("Name (Instance)"); later reads return the copies.
        public Material[] materials
        {
            get
            {
                if (owned == null)
                {
                    owned = shared.Select(m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }).ToArray();
                    shared = owned;
                }
                return (Material[])owned.Clone();
            }
            set
            {
                shared = value != null ? (Material[])value.Clone() : new Material[0];
                owned = shared;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
        protected MeshRenderer()
        {
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        SpriteRenderer()
        {
            color = Color.white;
        }

        public Sprite sprite { get; set; }
        public Color color { get; set; }
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }

    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    public sealed class Camera : Behaviour
    {
        Rect viewport = new Rect(0f, 0f, 1f, 1f);
        float fixedAspect = -1f;

        Camera()
        {
            orthographicSize = 5f;
            fieldOfView = 60f;
            nearClipPlane = 0.3f;
            farClipPlane = 1000f;
            cullingMask = -1;
            clearFlags = CameraClearFlags.Skybox;
            backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        }

        // The first enabled camera tagged "MainCamera".
        public static Camera main
        {
            get { return allCameras.FirstOrDefault(c => c.gameObject.CompareTag("MainCamera")); }
        }

        public static Camera[] allCameras
        {
            get { return FindObjectsOfType<Camera>().OrderBy(c => c.depth).ToArray(); }
        }

        public static int allCamerasCount { get { return allCameras.Length; } }

        public bool orthographic { get; set; }
        public float orthographicSize { get; set; }
        public float fieldOfView { get; set; }
        public float nearClipPlane { get; set; }
        public float farClipPlane { get; set; }
        public float depth { get; set; }
        public int cullingMask { get; set; }
        public CameraClearFlags clearFlags { get; set; }
        public Color backgroundColor { get; set; }

        // The viewport in 0..1 screen units, clamped to the screen as Unity does.
        public Rect rect
        {
            get { return viewport; }
            set
            {
                float x = Mathf.Clamp01(value.x);
                float y = Mathf.Clamp01(value.y);
                viewport = new Rect(x, y, Mathf.Clamp(value.width, 0f, 1f - x), Mathf.Clamp(value.height, 0f, 1f - y));
            }
        }

        public Rect pixelRect
        {
            get { return new Rect(viewport.x * Screen.width, viewport.y * Screen.height, viewport.width * Screen.width, viewport.height * Screen.height); }
            set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
        }

        public int pixelWidth { get { return (int)Math.Round(viewport.width * Screen.width); } }
        public int pixelHeight { get { return (int)Math.Round(viewport.height * Screen.height); } }

        public float aspect
        {
            get { return fixedAspect > 0f ? fixedAspect : (pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f); }
            set { fixedAspect = value; }
        }

        public void ResetAspect()
        {
            fixedAspect = -1f;
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
}

namespace UnityEngine.SocialPlatforms
{
    public enum UserState { Online = 0, OnlineAndAway = 1, OnlineAndBusy = 2, Offline = 3, Playing = 4 }
}
