// Stand-in for Unity's rendering objects (UnityEngine): Material (named properties), Font, Renderer
// (per-renderer material copy as in Unity) and Camera, all as plain state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        class Property
        {
            public string name;
            public object value;
        }

        List<Property> properties = new List<Property>();

        Material()
        {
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

        /// <summary>
        /// This stub always uses _MainTex, while Unity uses the shader property marked
        /// [MainTexture] when the shader has one.
        /// </summary>
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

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

        public void SetTexture(string name, Texture value) { Set(name, value); }
        public Texture GetTexture(string name) { return Get(name) as Texture; }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            properties = mat.properties.Select(p => new Property { name = p.name, value = p.value }).ToList();
        }
    }

    public sealed class Font : Object
    {
    }

    public class Renderer : Component
    {
        Material[] shared = new Material[0];
        // Materials already copied for this renderer (Unity instantiates on first .material access).
        Material[] owned;

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set
            {
                shared = new[] { value };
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
        }
    }

    public class MeshRenderer : Renderer
    {
        protected MeshRenderer()
        {
        }
    }

    public sealed class Camera : Behaviour
    {
        Rect viewport = new Rect(0f, 0f, 1f, 1f);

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

        public int pixelWidth { get { return (int)Math.Round(viewport.width * Screen.width); } }
        public int pixelHeight { get { return (int)Math.Round(viewport.height * Screen.height); } }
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
