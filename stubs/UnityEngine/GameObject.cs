// Stand-in for Unity's GameObject (UnityEngine): components, active state, Find by name/path, SendMessage, scene membership.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        // A template (an asset bundle's prefab) is alive but not in any scene and never runs.
        internal bool isTemplate;
        internal bool dontDestroyOnLoad;
        internal int sceneHandle;
        Transform transformField;

        public GameObject(string name) : this(name, true) { }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components) AttachComponent(t, false);
            Activate(this);
        }

        internal GameObject(string name, bool register)
        {
            this.name = name;
            sceneHandle = SceneManager.ActiveHandle;
            transformField = (Transform)AttachComponent(typeof(Transform), false);
            EngineLoop.Register(this);
        }

        public Transform transform { get { return transformField; } }
        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy
        {
            get
            {
                if (isTemplate || isDestroyed || !activeSelfField) return false;
                Transform p = transformField.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfField) return;
            List<Behaviour> wasActive = value ? null : EnabledBehavioursInHierarchy();
            activeSelfField = value;
            if (value) Activate(this);
            else foreach (Behaviour b in wasActive) b.SendDisable();
        }

        internal List<Behaviour> EnabledBehavioursInHierarchy()
        {
            var list = new List<Behaviour>();
            if (!activeInHierarchy) return list;
            foreach (Transform t in transform.SelfAndDescendants())
                if (t.gameObject.activeInHierarchy)
                    foreach (Component c in t.gameObject.components)
                        if (c is Behaviour b && b.enabledField && b.enableSent) list.Add(b);
            return list;
        }

        // Sends Awake/OnEnable to the behaviours of this hierarchy that have just become active.
        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Transform t in go.transform.SelfAndDescendants().ToList())
            {
                if (!t.gameObject.activeInHierarchy) continue;
                foreach (Component c in t.gameObject.components.ToList())
                    if (c is Behaviour b) b.OnActivated();
            }
        }

        // ---- components --------------------------------------------------------------------------

        internal Component AttachComponent(Type type, bool activate)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                throw new ArgumentException("AddComponent asking for invalid type " + type);
            if (typeof(Transform).IsAssignableFrom(type) && transformField != null)
            {
                if (type.IsInstanceOfType(transformField)) return transformField;
                var t = (Transform)Activator.CreateInstance(type, true);
                t.gameObjectField = this;
                transformField.HandOver(t);
                components[components.IndexOf(transformField)] = t;
                transformField.isDestroyed = true;
                transformField = t;
                return t;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectField = this;
            components.Add(c);
            if (c is MonoBehaviour mb) EngineLoop.AddBehaviour(mb);
            // Only RequireComponent is honoured; DisallowMultipleComponent is not checked, so a
            // second instance is added where Unity would refuse it.
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && GetComponent(req) == null) AttachComponent(req, activate);
            if (activate && activeInHierarchy && c is Behaviour b) b.OnActivated();
            return c;
        }

        public Component AddComponent(Type componentType) { return AttachComponent(componentType, true); }
        public T AddComponent<T>() where T : Component { return (T)AttachComponent(typeof(T), true); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.isDestroyed) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public T[] GetComponents<T>() { return components.Where(c => c is T && !c.isDestroyed).Cast<T>().ToArray(); }

        // ---- messages ----------------------------------------------------------------------------

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component c in components.ToList())
                if (c is MonoBehaviour mb && !c.isDestroyed)
                    received |= Messages.Send(mb, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- find --------------------------------------------------------------------------------

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool fromRoot = name.StartsWith("/");
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (!go.activeInHierarchy || go.name != parts[0] || fromRoot && go.transform.parent != null) continue;
                Transform t = go.transform;
                for (int i = 1; i < parts.Length && t != null; i++)
                    t = t.FindActiveChild(parts[i]);
                if (t != null) return t.gameObject;
            }
            return null;
        }

        // ---- destruction -------------------------------------------------------------------------

        internal override void DestroyNow()
        {
            if (isDestroyed) return;
            foreach (Behaviour b in EnabledBehavioursInHierarchy()) b.SendDisable();
            DestroyTree();
            transform.SetParentRaw(null);
        }

        void DestroyTree()
        {
            foreach (Transform child in transform.Children().ToList()) child.gameObject.DestroyTree();
            foreach (Component c in components.ToList())
                if (c is MonoBehaviour mb && mb.awakeSent) Messages.Call(mb, "OnDestroy");
            foreach (Component c in components) c.isDestroyed = true;
            isDestroyed = true;
            EngineLoop.Unregister(this);
        }
    }
}
