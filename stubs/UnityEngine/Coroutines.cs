// Stand-in for Unity's coroutines and yield instructions (UnityEngine): Coroutine, WaitForSeconds, WaitForEndOfFrame, CustomYieldInstruction, AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The only yield instructions are WaitForSeconds, WaitForEndOfFrame, CustomYieldInstruction
    /// and AsyncOperation; Unity's WaitForFixedUpdate, WaitForSecondsRealtime, WaitUntil and
    /// WaitWhile are absent. Any other yielded value resumes the coroutine on a later frame's Tick.
    /// </summary>
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    // As in Unity, an enumerator that keeps the coroutine waiting while keepWaiting is true.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    // A long operation; whoever runs it calls Complete() (any thread) when it is done.
    public class AsyncOperation : YieldInstruction
    {
        volatile bool done;

        /// <summary>
        /// Only isDone is offered; Unity's progress, priority, allowSceneActivation and completed
        /// event are absent. Nothing but Complete sets the flag.
        /// </summary>
        public bool isDone { get { return done; } }

        internal void Complete()
        {
            done = true;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingFor;
        internal int yieldFrame;
        internal float resumeTime;
        internal bool done;
    }

    internal static class CoroutineRunner
    {
        static readonly List<Coroutine> running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, methodName = methodName };
            co.stack.Push(routine);
            running.Add(co);
            Advance(co);
            return co;
        }

        // Runs the coroutine until it yields something to wait for, or ends.
        static void Advance(Coroutine co)
        {
            co.waitingFor = null;
            while (!co.done)
            {
                if (co.stack.Count == 0) { co.done = true; break; }
                IEnumerator top = co.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, co.owner);
                    co.done = true;
                    break;
                }
                if (co.done) break;
                if (!more) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waitingFor = y;
                co.yieldFrame = Time.frameCount;
                if (y is WaitForSeconds w) co.resumeTime = Time.time + w.seconds;
                return;
            }
            running.Remove(co);
        }

        static bool Ready(Coroutine co)
        {
            if (Time.frameCount <= co.yieldFrame) return false;
            switch (co.waitingFor)
            {
                case WaitForSeconds _: return Time.time >= co.resumeTime;
                case WaitForEndOfFrame _: return false;
                case AsyncOperation op: return op.isDone;
                case Coroutine other: return other.done;
                default: return true;
            }
        }

        static bool OwnerGone(Coroutine co) { return co.owner.isDestroyed || !co.owner.gameObject.activeInHierarchy; }

        // The per-frame resumption (after Update).
        internal static void Tick()
        {
            foreach (Coroutine co in running.ToList())
            {
                if (co.done) continue;
                if (OwnerGone(co)) { Finish(co); continue; }
                if (Ready(co)) Advance(co);
            }
        }

        internal static void EndOfFrame()
        {
            foreach (Coroutine co in running.ToList())
            {
                if (co.done || !(co.waitingFor is WaitForEndOfFrame)) continue;
                if (OwnerGone(co)) Finish(co);
                else Advance(co);
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            running.Remove(co);
        }

        internal static void Stop(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (Coroutine co in running.ToList())
                if (ReferenceEquals(co.owner, owner) && match(co)) Finish(co);
        }

        internal static void StopAll(MonoBehaviour owner) { Stop(owner, c => true); }

        internal static void Clear()
        {
            foreach (Coroutine co in running) co.done = true;
            running.Clear();
        }
    }
}
