/*
 * Tests LuaManager and LuaFunSet on a TestWorld. In development mode scripts come from
 * StreamingAssets/LuaScript, and in release mode from a VFS archive that is loaded before Init.
 * After StartLua, the Boot script records each fired event's arguments in the Lua table
 * BootEvents. Started resets the world and calls Init and then StartLua, the order these tests
 * follow before firing events, and L returns the value of one Lua expression.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using LuaInterface;
using UnityEngine;
using Xunit;

public class LuaTests
{
    static object L(string expr)
    {
        return TestWorld.Lua("return " + expr);
    }

    static LuaManager Started()
    {
        TestWorld.Reset(false);
        LuaManager.Ins.Init();
        LuaManager.Ins.StartLua();
        return LuaManager.Ins;
    }

    [Fact]
    public void DevelopmentModeRunsStringsAndStreamingAssetsFiles()
    {
        TestWorld.Reset(false);
        var logs = new List<string>();
        // Each log line is kept with its type so the warning for a missing file can be checked
        // word for word.
        Application.logMessageReceivedThreaded += (text, stack, type) => logs.Add(type + " " + text);
        string sa = VfsResourceTests.TempDir();
        Directory.CreateDirectory(sa + "/LuaScript");
        File.WriteAllText(sa + "/LuaScript/r.lua", "return 7, 'seven'");
        File.WriteAllText(sa + "/LuaScript/empty.lua", "");
        Application.streamingAssetsPath = sa;
        try
        {
            LuaManager lua = LuaManager.Ins;
            lua.Init();
            // Integer results come back as long, so 1 + 2 arrives as 3L.
            Assert.Equal(new object[] { 3L, "x" }, lua.DoString("return 1 + 2, 'x'"));
            Assert.Equal(new object[] { 7L, "seven" }, lua.DoFile("r.lua"));
            Assert.Null(lua.DoFile("none.lua"));
            Assert.Contains("Warning Load Lua Failed: none.lua", logs);
            Assert.Null(lua.LoadFile("none.lua"));
            // An empty script gives null from LoadFile, just as a missing one does.
            Assert.Null(lua.LoadFile("empty.lua"));
            LuaTable table = lua.NewLuaTable();
            table["k"] = "v";
            Assert.Equal("v", table["k"]);

            // DisposeChunk disposes the most recent chunk, and func too when it is another.
            LuaFunction other = lua.GetLuaState().LoadString("return 8", "other");
            LuaFunction recent = lua.LoadFile("r.lua");
            Assert.Equal(7L, recent.Call()[0]);
            // other is not the most recent chunk, so both it and recent are disposed, and calling
            // either one then returns no values.
            lua.DisposeChunk(other);
            Assert.Empty(recent.Call());
            Assert.Empty(other.Call());
            recent = lua.LoadFile("r.lua");
            // When the function passed in is the recent chunk itself, disposing it still leaves it
            // returning nothing.
            lua.DisposeChunk(recent);
            Assert.Empty(recent.Call());
        }
        finally
        {
            Application.streamingAssetsPath = null;
        }
    }

    [Fact]
    public void ReleaseModeRunsFilesFromTheVfsArchiveAndUpdatesWithElapsedAndDelta()
    {
        TestWorld.Reset(true);
        // Copies Boot.lua from StreamingAssets into the archive and appends an UpdateLua that
        // stores its elapsed and delta arguments in globals the test can read.
        string boot = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "LuaScript/Boot.lua"))
            + "\nfunction UpdateLua(e, d) BootElapsed, BootDelta = e, d end\n";
        VfsResourceTests.WriteLuaScriptArchive(VfsResourceTests.Archive(1,
            "LuaScript/Boot.lua", boot, "LuaScript/r.lua", "return 'vfs'"));
        // The archive is loaded into the VFS before Init, so DoFile and LoadFile find r.lua there.
        VFSManager.Ins.LoadAllPackage();
        LuaManager lua = LuaManager.Ins;
        lua.Init();
        Assert.Equal("vfs", lua.DoFile("r.lua")[0]);
        Assert.Equal("vfs", lua.LoadFile("r.lua").Call()[0]);
        Assert.Null(lua.DoFile("none.lua"));
        Assert.Null(lua.LoadFile("none.lua"));

        float t0 = Time.realtimeSinceStartup;
        lua.StartLua();
        float t1 = Time.realtimeSinceStartup;
        Assert.True(lua.IsLuaStarted());
        // Once Lua has started, reading the script from the VFS gives an empty string.
        Assert.Equal("", VFSManager.Ins.ReadText("LuaScript/r.lua"));
        Thread.Sleep(50);
        EngineLoop.Step();
        EngineLoop.Step();
        float t2 = Time.realtimeSinceStartup;
        lua.UpdateLua();
        float t3 = Time.realtimeSinceStartup;
        // Elapsed must lie between t2 - t1 and t3 - t0, with 10 ms of slack on each side; with t0
        // = 0.98, t1 = 1.00, t2 = 1.06 and t3 = 1.07 the allowed range is 0.05 to 0.10.
        Assert.InRange((double)L("BootElapsed"), t2 - t1 - 0.01, t3 - t0 + 0.01);
        // The delta passed to Lua equals Time.deltaTime, read back as a double.
        Assert.Equal((double)Time.deltaTime, L("BootDelta"));
    }

    [Fact]
    public void SecondInitClosesTheStateAndRebindsWithoutFiring()
    {
        LuaManager lua = Started();
        LuaState old = lua.GetLuaState();
        // A second Init replaces the state and closes the old one, so the old state throws when
        // used, and Lua counts as not started.
        lua.Init();
        Assert.NotSame(old, lua.GetLuaState());
        Assert.ThrowsAny<Exception>(() => old.DoString("return 1", "old"));
        Assert.False(lua.IsLuaStarted());
        Assert.Null(L("BootEvents"));
        // Until StartLua runs again, BootEvents is nil and FireEvent throws
        // NullReferenceException.
        Assert.Throws<NullReferenceException>(() => LuaFunSet.FireEvent("E", 1));
        lua.StartLua();
        // After StartLua, BootEvents holds a GamePlatformChange entry whose first argument is 1.
        Assert.Equal(1L, L("BootEvents.GamePlatformChange[1]"));
    }

    [Fact]
    public void FireEventFormsReachLua()
    {
        Started();
        LuaFunSet.FireEvent("One", (object)"a");
        // The n field of each entry holds the number of arguments that arrived.
        Assert.Equal(1L, L("BootEvents.One.n"));
        // Passing null gives an event with no arguments, so n is 0.
        LuaFunSet.FireEvent("None", null);
        Assert.Equal(0L, L("BootEvents.None.n"));
        LuaFunSet.FireEvent("Loose", 2, "token", "openid");
        Assert.Equal("openid", L("BootEvents.Loose[3]"));
        // The count 2 cuts the five-element array down to its first two values.
        LuaFunSet.FireEvent("Cut", 2, new object[] { 1, 2, 3, 4, 5 });
        Assert.Equal(2L, L("BootEvents.Cut.n"));
        // All twelve values arrive, the twelfth at index 12.
        LuaFunSet.FireEvent("Many", Enumerable.Range(1, 12).Cast<object>().ToArray());
        Assert.Equal(12L, L("BootEvents.Many[12]"));
        LuaFunSet.FireEvent("After", "x", "y");
        Assert.Equal(2L, L("BootEvents.After.n"));
        // FireUIEvent stores its arguments under LuaCallback.
        LuaFunSet.FireUIEvent(new object[] { "btn" });
        Assert.Equal("btn", L("BootEvents.LuaCallback[1]"));
    }

    [Fact]
    public void StringAnswersAreEmptyUnlessLuaGivesAString()
    {
        Started();
        TestWorld.Lua("StringTable.hi = 'hello' StringTable.num = 5");
        Assert.Equal("hello", LuaFunSet.GetTableString("hi"));
        // Both lookups give an empty string for a missing key, a non-string value or text that is
        // not valid Lua.
        Assert.Equal("", LuaFunSet.GetTableString("missing"));
        Assert.Equal("", LuaFunSet.GetTableString("num"));
        Assert.Equal("v", LuaFunSet.LoadStringValue("return 'v'"));
        Assert.Equal("", LuaFunSet.LoadStringValue("return 3"));
        Assert.Equal("", LuaFunSet.LoadStringValue("not lua"));
    }
}
