using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class Issue2EventerTests
{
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
        EngineLoop.Reset();
        ScopeOwner a = new GameObject("a").AddComponent<ScopeOwner>();
        ScopeOwner b = new GameObject("b").AddComponent<ScopeOwner>();
        a.ListenTo("Issue2Evt");
        b.ListenTo("Issue2Evt");

        Eventer.Fire("Issue2Evt", 7);
        Assert.Equal(new object[] { 7 }, a.got);
        Assert.Equal(new object[] { 7 }, b.got);

        a.Clear();
        Eventer.Fire("Issue2Evt", 8);
        Assert.Equal(new object[] { 7 }, a.got);
        Assert.Equal(new object[] { 7, 8 }, b.got);

        Object.Destroy(b.gameObject);
        EngineLoop.Step();
        Assert.True(b.destroyedEx);
        Eventer.Fire("Issue2Evt", 9);
        Assert.Equal(new object[] { 7, 8 }, b.got);
    }

    [Fact]
    public void ListenersChangedWhileFiringAreSafe()
    {
        EventScope scope = new EventScope();
        EventScope late = new EventScope();
        int lateCalls = 0;
        int calls = 0;
        scope.Listen("Issue2Nested", args =>
        {
            calls++;
            late.Listen("Issue2Nested", _ => lateCalls++);
            scope.ClearEvent();
        });
        scope.Listen("Issue2Nested", args => calls++);

        Eventer.Fire("Issue2Nested");
        Assert.Equal(1, calls);
        Assert.Equal(0, lateCalls);
        Eventer.Fire("Issue2Nested");
        Assert.Equal(1, calls);
        Assert.Equal(1, lateCalls);
        late.ClearEvent();
    }
}
