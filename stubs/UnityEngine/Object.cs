// Stand-in for Unity's Object (UnityEngine): names, instance ids, Instantiate (hierarchy clone), Destroy, Find, Unity's null semantics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        readonly int instanceId = Interlocked.Increment(ref lastId);
        string objectName = "";
        // Set once the object is really gone (after the end-of-frame Destroy or DestroyImmediate).
        internal bool isDestroyed;

        public string name
        {
            get { return this is Component c ? (c.gameObject != null ? c.gameObject.name : "") : objectName; }
            set
            {
                if (this is Component c && c.gameObject != null) c.gameObject.name = value;
                else objectName = value ?? "";
            }
        }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && isDestroyed; }

        public override int GetHashCode() { return instanceId; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null, bNull = (object)b == null;
            if (aNull && bNull) return true;
            if (bNull) return a.isDestroyed;
            if (aNull) return b.isDestroyed;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return (object)o != null && !o.isDestroyed; }

        // ---- Instantiate -------------------------------------------------------------------------

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            Object o = Clone(original, parent);
            Transform t = (o as GameObject)?.transform ?? (o as Component)?.transform;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return (T)o;
        }

        static Object Clone(Object original, Transform parent)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject sourceGo = original as GameObject ?? (original as Component)?.gameObject;
            if (sourceGo == null)
            {
                // A plain asset (TextAsset and the like): a field copy.
                Object copy = (Object)CreateLike(original.GetType());
                CopyFields(original, copy, new Dictionary<Object, Object>(), true);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneHierarchy(sourceGo, map);
            clone.name = sourceGo.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component src)
                    CopyFields(src, pair.Value, map, true);
            if (parent != null) clone.transform.SetParent(parent, false);
            GameObject.Activate(clone);
            return map[original];
        }

        static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, false);
            go.activeSelfField = source.activeSelf;
            map[source] = go;
            if (source.transform.GetType() != typeof(Transform)) go.AttachComponent(source.transform.GetType(), false);
            Transform st = source.transform, ct = go.transform;
            map[st] = ct;
            ct.localPosition = st.localPosition;
            ct.localRotation = st.localRotation;
            ct.localScale = st.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component copy = go.AttachComponent(c.GetType(), false);
                map[c] = copy;
                if (c is Behaviour b) ((Behaviour)copy).enabledField = b.enabledField;
            }
            for (int i = 0; i < st.childCount; i++)
            {
                GameObject child = CloneHierarchy(st.GetChild(i).gameObject, map);
                child.transform.SetParentRaw(ct);
            }
            return go;
        }

        static object CreateLike(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
        }

        static readonly Assembly engineAssembly = typeof(Object).Assembly;

        // Copies the fields Unity would serialize: every field of the engine's own component types,
        // public or [SerializeField] fields of the game's types; references into the clone are remapped.
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, bool top)
        {
            for (Type t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                if (top && (t == typeof(MonoBehaviour) || t == typeof(Transform) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object))) break;
                bool engineType = t.Assembly == engineAssembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly && !engineType) continue;
                    if (!engineType && !f.IsPublic && !f.GetCustomAttributes(true).Any(a => a.GetType().Name == "SerializeField")) continue;
                    if (!CopyValue(f.GetValue(src), f.FieldType, map, out object value)) continue;
                    f.SetValue(dst, value);
                }
            }
        }

        static bool CopyValue(object v, Type declared, Dictionary<Object, Object> map, out object result)
        {
            result = v;
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return true;
            if (v is Object o) { result = map.TryGetValue(o, out Object m) ? m : o; return true; }
            if (v is Delegate) return false;
            Type vt = v.GetType();
            if (vt.IsValueType) return true;
            if (v is Array arr)
            {
                Type et = vt.GetElementType();
                Array copy = Array.CreateInstance(et, typeof(Delegate).IsAssignableFrom(et) ? 0 : arr.Length);
                if (copy.Length > 0)
                    for (int i = 0; i < arr.Length; i++)
                        copy.SetValue(CopyValue(arr.GetValue(i), et, map, out object e) ? e : null, i);
                result = copy;
                return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = vt.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(vt);
                if (!typeof(Delegate).IsAssignableFrom(et))
                    foreach (object item in (IList)v)
                        list.Add(CopyValue(item, et, map, out object e) ? e : null);
                result = list;
                return true;
            }
            if (vt.IsDefined(typeof(SerializableAttribute), false) && !(vt.Namespace ?? "").StartsWith("System") || vt.Assembly == engineAssembly)
            {
                object copy = CreateLike(vt);
                CopyFields(v, copy, map, false);
                result = copy;
                return true;
            }
            return false;
        }

        // ---- Destroy -----------------------------------------------------------------------------

        public static void Destroy(Object obj)
        {
            if (!obj) return;
            EngineLoop.ScheduleDestroy(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!obj) return;
            obj.DestroyNow();
        }

        internal virtual void DestroyNow() { isDestroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // A child's root is marked here, while Unity accepts only root GameObjects (or
            // components on them) and logs a warning for any other.
            if (go) go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        // ---- Find --------------------------------------------------------------------------------

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) return go;
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }
    }
}
