using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void DevelopmentModeRunsBootLuaFromStreamingAssets()
    {
        TestWorld.Reset(releaseMode: false);
        BootScene.Create();
        Assert.True(TestWorld.RunUntilLua());
        Assert.Equal(1L, TestWorld.Lua("return BootEvents.GamePlatformChange[1]"));
        double first = (double)TestWorld.Lua("return BootElapsed");
        // The engine loop keeps passing elapsed time to Lua after boot, so BootElapsed grows over
        // 0.2 s of frames.
        EngineLoop.Run(0.2f);
        Assert.True((double)TestWorld.Lua("return BootElapsed") > first);
    }

    [Fact]
    public void ReleaseModeReleasesFilesChecksVersionAndRunsBootLuaFromTheArchive()
    {
        string dir = TestWorld.Reset();
        string version = "<version current=\"1.0.0.0\" />";
        // Every request gets the same version document, so the local and the bin versions both end
        // at 1.0.0.0.
        using (var cdn = new LoopbackHttp(req => (200, Encoding.UTF8.GetBytes(version))))
        {
            BootScene.Create();
            GlobeVar.setCdnUrl(cdn.Url + "version.xml");
            Assert.True(TestWorld.RunUntilLua());
        }
        Assert.Equal("1.0.0.0", BDFileDef.ReadLocalVersionData().ToString());
        Assert.Equal("1.0.0.0", BDFileDef.ReadBinVersionData().ToString());
        Assert.True(File.Exists(Path.Combine(dir, "BinaryData/Vfs/LuaScript.bytes")));
        // Once the archive is released and both versions are written, a second launch would not
        // release files again.
        Assert.False(VfsHelper.IsNeedReleaseFile());
    }

    [Fact]
    public void ArchivedBootLuaMatchesTheDevelopmentCopy()
    {
        var package = new VFSPackage();
        Assert.True(package.Load(Path.Combine(Application.projectRootPath, "Assets/Resources/BinaryData/Vfs/LuaScript.bytes"), true));
        string dev = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "LuaScript/Boot.lua"));
        Assert.Equal(dev, package.ReadText("LuaScript/Boot.lua"));
    }
}
