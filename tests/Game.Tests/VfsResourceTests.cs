/*
 * Exercises the virtual file system and the resource manager against real files on disk. Archive
 * builds the byte layout that VFSPackage and VFSManager read, and WriteLuaScriptArchive puts it
 * where VFSManager.LoadAllPackage finds it. The tests then read entries regardless of case, unpack
 * them and unload them. LoadAll runs ResourceMgr against a temporary streaming-assets folder and
 * an optional patch folder, stepping the engine loop until AllResourceLoaded fires. Each test
 * calls TestWorld.Reset first so that static manager state from earlier tests does not carry over.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class VfsResourceTests
{
    // An archive as VfsPackage reads it: header size, encrypt flag, count, then per entry name
    // length, name, size, data; names and data XOR 0x7F when the flag is on.
    internal static byte[] Archive(int encrypt, params string[] nameThenData)
    {
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        // The leading 12 is the byte size of the three int32 header fields written here.
        w.Write(12);
        w.Write(encrypt);
        // Names and data arrive as one flat list of pairs, so the entry count is half the string
        // count, and every string is written the same way, length first.
        w.Write(nameThenData.Length / 2);
        foreach (string s in nameThenData)
        {
            byte[] b = Encoding.UTF8.GetBytes(s);
            // The flag is part of the loop guard, so with encrypt 0 the UTF-8 bytes are written
            // unchanged.
            for (int i = 0; encrypt != 0 && i < b.Length; i++)
                b[i] ^= 0x7F;
            w.Write(b.Length);
            w.Write(b);
        }
        return ms.ToArray();
    }

    internal static void WriteLuaScriptArchive(byte[] archive)
    {
        Directory.CreateDirectory(DirDefine.DOCUMENT_BINARY_DIR + "/Vfs");
        File.WriteAllBytes(DirDefine.DOCUMENT_BINARY_DIR + "/Vfs/LuaScript.bytes", archive);
    }

    internal static string TempDir()
    {
        // Each call makes a new uniquely named directory, so tests do not see each other's files.
        return Directory.CreateTempSubdirectory("game-tests").FullName;
    }

    static void WriteFile(string path, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
    }

    [Fact]
    public void ManagerServesPackagesByFirstSegmentAndUnloads()
    {
        TestWorld.Reset();
        WriteLuaScriptArchive(Archive(1, "LuaScript/Data/A.txt", "alpha", "LuaScript/b.bin", "beta"));
        VFSManager vfs = VFSManager.Ins;
        vfs.LoadAllPackage();
        // Lookups ignore case in both folder and file name. The first path segment selects the
        // package, so Other/ and a bare name with no segment both miss.
        Assert.Equal("alpha", vfs.ReadText("LuaScript/DATA/a.TXT"));
        Assert.Equal("beta", Encoding.UTF8.GetString(vfs.ReadBytes("LuaScript/B.bin")));
        // A miss gives an empty string from ReadText but null from ReadBytes.
        Assert.Equal("", vfs.ReadText("LuaScript/none.txt"));
        Assert.Equal("", vfs.ReadText("Other/b.bin"));
        Assert.Equal("", vfs.ReadText("b.bin"));
        Assert.Null(vfs.ReadBytes("Other/b.bin"));
        Assert.True(vfs.UnloadPackage("LuaScript"));
        // The second unload reports false because the package is already gone.
        Assert.False(vfs.UnloadPackage("LuaScript"));
        Assert.Equal("", vfs.ReadText("LuaScript/b.bin"));
        // Reloading before UnloadAllPackage shows that the bulk unload clears packages just as the
        // single unload did.
        vfs.LoadAllPackage();
        vfs.UnloadAllPackage();
        Assert.Null(vfs.ReadBytes("LuaScript/b.bin"));
    }

    [Theory]
    [InlineData(false, 0)]
    [InlineData(false, 1)]
    [InlineData(true, 0)]
    [InlineData(true, 1)]
    public void PackageReadsAndUnpacksEveryLayout(bool full, int encrypt)
    {
        string dir = TempDir();
        string path = Path.Combine(dir, "Pak.vfs");
        File.WriteAllBytes(path, Archive(encrypt, "Pak/One.txt", "1", "Pak/Sub/Two.txt", "22"));
        var pak = new VFSPackage();
        // The theory runs all four combinations of the full-load flag and the encryption flag, and
        // reads must give the same results in each.
        Assert.True(pak.Load(path, full));
        Assert.Equal("22", pak.ReadText("PAK/sub/two.TXT"));
        Assert.Null(pak.ReadBytes("Pak/none.txt"));
        Assert.Equal("", pak.ReadText("Pak/none.txt"));
        // Unpacking writes each entry beneath the target directory under its lower-cased relative
        // path.
        pak.EditorUnpackToDirectory(Path.Combine(dir, "out"));
        Assert.Equal("1", File.ReadAllText(Path.Combine(dir, "out/pak/one.txt")));
        Assert.Equal("22", File.ReadAllText(Path.Combine(dir, "out/pak/sub/two.txt")));
        pak.Unload();
        Assert.Null(pak.ReadBytes("Pak/One.txt"));
    }

    // As StartGameLogic in release mode; returns how often AllResourceLoaded fired.
    static int LoadAll(string streaming)
    {
        int fired = 0;
        // Counting every firing lets callers check that the event came exactly once, not just at
        // least once.
        Eventer.Listener listener = Eventer.Listen("AllResourceLoaded", args => fired++);
        Application.streamingAssetsPath = streaming;
        try
        {
            ResourceMgr.Ins.LoadAllPackage();
            ResourceMgr.Ins.CalcuAllNeedLoadAssets();
            // Loading is asynchronous, so nothing is loaded yet at this point. The loop is then
            // run until the event fires, up to a limit of 10, and for 0.1 more so that a late
            // second firing would also be counted.
            Assert.False(ResourceMgr.AllLoaded);
            Assert.True(EngineLoop.RunUntil(() => fired > 0, 10));
            EngineLoop.Run(0.1f);
        }
        finally
        {
            // The listener and the streaming path are restored even when an assert throws, so
            // later tests start from the same state.
            Eventer.Remove(listener);
            Application.streamingAssetsPath = null;
        }
        return fired;
    }

    [Fact]
    public void ResourceMgrLoadsTheAllBundleAndTriesEachExtension()
    {
        TestWorld.Reset();
        string sa = TempDir();
        // Bundle files are stored lower-cased under all/, while Load receives a mixed-case path
        // without an extension. The .jpg shows that more than one extension is tried.
        WriteFile(Path.Combine(sa, "all/assets/resourceassets/ui/panel.prefab"), "Panel");
        WriteFile(Path.Combine(sa, "all/assets/resourceassets/img/pic.jpg"), "jpg");
        Assert.Equal(1, LoadAll(sa));
        Assert.Equal("Panel", ResourceMgr.Load<GameObject>("UI/Panel").name);
        Assert.NotNull(ResourceMgr.Load<Texture2D>("Img/Pic"));
    }

    [Fact]
    public void PatchFolderReplacesAllBundleAndFailedBundleCounts()
    {
        TestWorld.Reset();
        string sa = TempDir();
        WriteFile(Path.Combine(sa, "all/assets/resourceassets/ui/fromall.prefab"), "FromAll");
        Directory.CreateDirectory(DirDefine.DOCUMENT_PATCH_DIR);
        // A zip named like a version inside the patch directory counts as a patch, and
        // CheckPatchExists must report it.
        using (var zip = ZipFile.Open(Path.Combine(DirDefine.DOCUMENT_PATCH_DIR, "1.0.0.1"), ZipArchiveMode.Create))
        using (var s = new StreamWriter(zip.CreateEntry("assets/resourceassets/ui/frompatch.prefab").Open()))
            s.Write("FromPatch");
        Assert.True(ResourceMgr.CheckPatchExists());
        // A second patch file that loads well after the first: a pipe that gives the archive to
        // each read (the transfer's, then the bundle's) 0.3 s after the last. The event waits for it.
        var second = new MemoryStream();
        using (var zip = new ZipArchive(second, ZipArchiveMode.Create, true))
        using (var s = new StreamWriter(zip.CreateEntry("assets/resourceassets/ui/fromsecond.prefab").Open()))
            s.Write("FromSecond");
        string pipe = Path.Combine(DirDefine.DOCUMENT_PATCH_DIR, "1.0.0.2");
        Process.Start("mkfifo", pipe).WaitForExit();
        // The thread writes forever; marking it as a background thread keeps it from holding the
        // process open.
        new Thread(() => { for (;;) { Thread.Sleep(300); File.WriteAllBytes(pipe, second.ToArray()); } }) { IsBackground = true }.Start();
        bool secondLoaded = false;
        // The check runs inside the handler, so the second patch's asset must already be loadable
        // at the moment the event fires.
        Eventer.Listener seen = Eventer.Listen("AllResourceLoaded", args => secondLoaded = ResourceMgr.Load<GameObject>("UI/FromSecond") != null);
        Assert.Equal(1, LoadAll(sa));
        Eventer.Remove(seen);
        Assert.True(secondLoaded);
        Assert.Equal("FromPatch", ResourceMgr.Load<GameObject>("UI/FromPatch").name);

        var logs = new List<string>();
        Application.logMessageReceivedThreaded += (text, stack, type) => logs.Add(type + " " + text);
        // Once a patch is present the all bundle is not used, so its asset fails to load and the
        // failure is logged as an error.
        Assert.Null(ResourceMgr.Load<GameObject>("UI/FromAll"));
        Assert.Contains("Error Load() [Bundle] Fail: UI/FromAll", logs);

        TestWorld.Reset();
        // With a fresh world and an empty streaming folder, AllResourceLoaded must still fire
        // exactly once.
        Assert.Equal(1, LoadAll(TempDir()));
    }

    [Fact]
    public void UnloadAssetsKeepsItsInterval()
    {
        TestWorld.Reset();
        // The private static timestamp is read through reflection to see whether an unload
        // actually ran.
        FieldInfo last = typeof(ResourceMgr).GetField("lastUnloadAssetsTick", BindingFlags.NonPublic | BindingFlags.Static);
        ResourceMgr.SetMinUnloadAssetsInterval(1000f);
        try
        {
            EngineLoop.Run(0.1f);
            // A forced unload ignores the 1000 interval and records the current level time.
            ResourceMgr.UnloadAssets(true);
            float first = (float)last.GetValue(null);
            Assert.Equal(Time.timeSinceLevelLoad, first);
            EngineLoop.Run(0.1f);
            // This unforced unload comes 0.1 after the last one, well inside the 1000 interval, so
            // the timestamp stays the same.
            ResourceMgr.UnloadAssets(false);
            Assert.Equal(first, (float)last.GetValue(null));
            ResourceMgr.SetMinUnloadAssetsInterval(0.05f);
            // With the interval cut to 0.05, the same 0.1 gap now lets an unforced unload run.
            ResourceMgr.UnloadAssets(false);
            Assert.Equal(Time.timeSinceLevelLoad, (float)last.GetValue(null));
        }
        finally
        {
            // Sets the interval back to 30 so later tests are not left with 1000 or 0.05.
            ResourceMgr.SetMinUnloadAssetsInterval(30f);
        }
    }
}
