// Stand-in for Unity's UnityEvent family (UnityEngine.Events): runtime listeners called in the order added.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        // Runtime listeners are not serialized, so Instantiate does not copy them (as in Unity).
        [NonSerialized]
        List<Delegate> listeners = new List<Delegate>();

        List<Delegate> Listeners { get { return listeners ?? (listeners = new List<Delegate>()); } }

        protected void AddCall(Delegate call)
        {
            if (call != null)
            {
                Listeners.Add(call);
            }
        }

        // A snapshot, so listeners added while invoking take effect next time.
        protected Delegate[] Calls()
        {
            return Listeners.ToArray();
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }

        public void Invoke()
        {
            foreach (Delegate d in Calls())
            {
                ((UnityAction)d)();
            }
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate d in Calls())
            {
                ((UnityAction<T0>)d)(arg0);
            }
        }
    }
}
