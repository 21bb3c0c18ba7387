/*
 * Tests three file helpers. BaseHelper.TrimBom2Utf8 turns bytes into text without a leading UTF-8
 * byte-order mark, BDFileDef writes and reads version files under DirDefine's directories, and
 * ZipAssist.Uncompress extracts a zip into a folder. Each test that touches disk works in its own
 * temporary directory and deletes it in finally.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Xunit;

public class FileTests
{
    /// <summary>
    /// Creates a new directory under the system temp path with a GUID in its name, so no two tests
    /// share files.
    /// </summary>
    static string TempDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "filetests_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    [Fact]
    public void TrimBom2Utf8DropsOnlyALeadingBom()
    {
        byte[] text = Encoding.UTF8.GetBytes("<a>版本</a>");
        byte[] withBom = new byte[text.Length + 3];
        // EF BB BF is the UTF-8 byte-order mark, placed ahead of the same text.
        withBom[0] = 0xEF; withBom[1] = 0xBB; withBom[2] = 0xBF;
        Buffer.BlockCopy(text, 0, withBom, 3, text.Length);
        Assert.Equal("<a>版本</a>", BaseHelper.TrimBom2Utf8(withBom));
        Assert.Equal("<a>版本</a>", BaseHelper.TrimBom2Utf8(text));
        // Null input gives an empty string instead of an exception.
        Assert.Equal(string.Empty, BaseHelper.TrimBom2Utf8(null));
    }

    [Fact]
    public void VersionFilesAreWrittenThenRead()
    {
        string dir = TempDir();
        // persistentDataPath is set before InitDirDefine so that the directories derived from it
        // fall inside the temp folder, and the binary directory is then set directly.
        UnityEngine.Application.persistentDataPath = dir;
        DirDefine.InitDirDefine();
        DirDefine.DOCUMENT_BINARY_DIR = Path.Combine(dir, "BinaryData");
        try
        {
            // Before any version file is written, the local version reads as 0.0.0.0.
            Assert.Equal("0.0.0.0", BDFileDef.ReadLocalVersionData().ToString());
            BDFileDef.WriteLocalVersionData(new VersionData(1, 2, 3, 4));
            BDFileDef.WriteBinVersionData(new VersionData(1, 2, 0, 0));
            Assert.Equal("1.2.3.4", BDFileDef.ReadLocalVersionData().ToString());
            Assert.Equal("1.2.0.0", BDFileDef.ReadBinVersionData().ToString());
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void UncompressUnpacksAGoodArchiveAndRefusesACorruptOne()
    {
        string dir = TempDir();
        try
        {
            string zip = Path.Combine(dir, "1.2.3.4.zip");
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            using (StreamWriter w = new StreamWriter(archive.CreateEntry("Vfs/a.bytes").Open()))
            {
                w.Write("patched");
            }
            string outDir = Path.Combine(dir, "out");
            Assert.True(ZipAssist.Uncompress(zip, outDir));
            Assert.Equal("patched", File.ReadAllText(Path.Combine(outDir, "Vfs", "a.bytes")));
            // Extracting the same archive again over the files it already wrote still succeeds.
            Assert.True(ZipAssist.Uncompress(zip, outDir));

            string bad = Path.Combine(dir, "bad.zip");
            // A file that starts like a zip but is cut short cannot be read, so Uncompress returns
            // false, as it does for a path with no file.
            File.WriteAllBytes(bad, new byte[] { 0x50, 0x4B, 0x03, 0x04, 1, 2, 3 });
            Assert.False(ZipAssist.Uncompress(bad, outDir));
            Assert.False(ZipAssist.Uncompress(Path.Combine(dir, "none.zip"), outDir));
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }
}
