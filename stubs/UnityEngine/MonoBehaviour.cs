// Stand-in for Unity's MonoBehaviour (UnityEngine): script messages found by reflection, coroutines, Invoke timers.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool startSent;

        internal override void OnAwake() { Messages.Call(this, "Awake"); }
        internal override void OnEnableMessage() { Messages.Call(this, "OnEnable"); }
        internal override void OnDisableMessage()
        {
            Messages.Call(this, "OnDisable");
            if (!gameObject.activeInHierarchy || isDestroyed) CoroutineRunner.StopAll(this);
        }

        // ---- coroutines -------------------------------------------------------------------------

        public Coroutine StartCoroutine(IEnumerator routine) { return CoroutineRunner.Start(this, routine, null); }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Messages.Find(GetType(), methodName, 0);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            var routine = (IEnumerator)m.Invoke(this, null);
            return CoroutineRunner.Start(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) { CoroutineRunner.Stop(this, c => c.methodName == methodName); }

        // ---- Invoke -----------------------------------------------------------------------------

        public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time); }
    }

    // Finds and calls script messages: the most derived declaration of a name, public or not.
    internal static class Messages
    {
        static readonly ConcurrentDictionary<(Type, string), MethodInfo[]> cache = new ConcurrentDictionary<(Type, string), MethodInfo[]>();

        static MethodInfo[] Declared(Type type, string name)
        {
            return cache.GetOrAdd((type, name), key =>
            {
                for (Type t = key.Item1; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    MethodInfo[] ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == key.Item2 && !m.IsGenericMethodDefinition).ToArray();
                    if (ms.Length > 0) return ms;
                }
                return new MethodInfo[0];
            });
        }

        internal static MethodInfo Find(Type type, string name, int argCount)
        {
            return Declared(type, name).FirstOrDefault(m => m.GetParameters().Length == argCount);
        }

        internal static bool Has(MonoBehaviour mb, string name) { return Declared(mb.GetType(), name).Length > 0; }

        // Calls a life-cycle message; an IEnumerator result (e.g. "IEnumerator Start()") runs as a coroutine.
        internal static object Call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = Find(mb.GetType(), name, args.Length);
            if (m == null) return null;
            object result = Invoke(mb, m, args.Length == 0 ? null : args);
            // Here an IEnumerator result of any message, Awake and OnEnable included, starts as a
            // coroutine while the behaviour is active and enabled, while Unity does not run Awake
            // or OnEnable as coroutines.
            if (result is IEnumerator routine && mb.isActiveAndEnabled) mb.StartCoroutine(routine);
            return result;
        }

        // SendMessage: a method taking the value, or taking nothing.
        internal static bool Send(MonoBehaviour mb, string name, object value)
        {
            MethodInfo[] ms = Declared(mb.GetType(), name);
            MethodInfo m = ms.FirstOrDefault(x => x.GetParameters().Length == 1 && Fits(x.GetParameters()[0].ParameterType, value))
                ?? ms.FirstOrDefault(x => x.GetParameters().Length == 0);
            if (m == null) return false;
            object result = Invoke(mb, m, m.GetParameters().Length == 0 ? null : new[] { value });
            if (result is IEnumerator routine && mb.isActiveAndEnabled) mb.StartCoroutine(routine);
            return true;
        }

        static bool Fits(Type t, object value) { return value == null ? !t.IsValueType : t.IsInstanceOfType(value); }

        static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(m.IsStatic ? null : mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, mb);
                return null;
            }
        }
    }
}
