/*
 * Tests Eventer's named events through EventScope. A listener added through a scope gets each
 * fired argument list until its scope is cleared, or until its MonoBehaviourEx owner is destroyed
 * and the engine loop steps. Listeners that are added or cleared while an event fires only take
 * effect from the next fire.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EventerTests
{
    /// <summary>
    /// Records the first argument of each event through the scope it uses, or null when there are
    /// none, and flags that OnDestroyEx ran.
    /// </summary>
    class ScopeOwner : MonoBehaviourEx
    {
        public List<object> got = new List<object>();
        public bool destroyedEx;

        public void ListenTo(string name)
        {
            scope.Listen(name, args => got.Add(args.Length > 0 ? args[0] : null));
        }

        public void Clear()
        {
            scope.ClearEvent();
        }

        protected override void OnDestroyEx()
        {
            destroyedEx = true;
        }
    }

    [Fact]
    public void ScopeListensUntilClearedOrDestroyed()
    {
        // Resets the engine loop so objects left by other tests do not take part.
        EngineLoop.Reset();
        ScopeOwner a = new GameObject("a").AddComponent<ScopeOwner>();
        ScopeOwner b = new GameObject("b").AddComponent<ScopeOwner>();
        a.ListenTo("TestEvt");
        b.ListenTo("TestEvt");

        Eventer.Fire("TestEvt", 7);
        Assert.Equal(new object[] { 7 }, a.got);
        Assert.Equal(new object[] { 7 }, b.got);

        a.Clear();
        Eventer.Fire("TestEvt", 8);
        Assert.Equal(new object[] { 7 }, a.got);
        Assert.Equal(new object[] { 7, 8 }, b.got);

        Object.Destroy(b.gameObject);
        // Destroy only takes effect when the loop steps, so OnDestroyEx has run only after Step,
        // and from then on b no longer receives events.
        EngineLoop.Step();
        Assert.True(b.destroyedEx);
        Eventer.Fire("TestEvt", 9);
        Assert.Equal(new object[] { 7, 8 }, b.got);
    }

    [Fact]
    public void ListenersChangedWhileFiringAreSafe()
    {
        EventScope scope = new EventScope();
        EventScope late = new EventScope();
        int lateCalls = 0;
        int calls = 0;
        scope.Listen("TestNested", args =>
        {
            calls++;
            late.Listen("TestNested", _ => lateCalls++);
            scope.ClearEvent();
        });
        scope.Listen("TestNested", args => calls++);

        // During this fire the first listener adds a late listener and clears its own scope, so
        // the second listener is skipped (calls stays 1) and the late one first runs on the next
        // fire.
        Eventer.Fire("TestNested");
        Assert.Equal(1, calls);
        Assert.Equal(0, lateCalls);
        Eventer.Fire("TestNested");
        Assert.Equal(1, calls);
        Assert.Equal(1, lateCalls);
        late.ClearEvent();
    }
}
