using System.Collections.Generic;
using System.IO;

/// <summary>
/// The files the game releases from its package (Resources) into the document folder, and the two
/// version records kept there: the local version (binary plus applied patches) and the binary
/// version whose files were last released.
/// </summary>
public static class BDFileDef
{
    private const string LOCAL_VERSION_FILE = "LocalVersion.txt";
    private const string BIN_VERSION_FILE = "BinVersion.txt";

    /// <summary>
    /// BinaryData/Vfs/LuaScript is released to &lt;DOCUMENT_DIR&gt;/BinaryData/Vfs/LuaScript.bytes, the
    /// archive VFSManager serves "LuaScript/..." from; a patch replaces it as Vfs/LuaScript.bytes
    /// under the BinaryData folder.
    /// </summary>
    public static List<BDFileInfo> files = new List<BDFileInfo>
    {
        new BDFileInfo(BDFileInfo.TYPE_STREAM, "BinaryData/Vfs/LuaScript", true),
    };

    public static BDFileInfo[] GetFilesByType(int fileType)
    {
        return files.FindAll(file => file.fileType == fileType).ToArray();
    }

    public static VersionData ReadLocalVersionData()
    {
        return ReadVersion(LOCAL_VERSION_FILE);
    }

    public static void WriteLocalVersionData(VersionData version)
    {
        WriteVersion(LOCAL_VERSION_FILE, version);
    }

    public static VersionData ReadBinVersionData()
    {
        return ReadVersion(BIN_VERSION_FILE);
    }

    public static void WriteBinVersionData(VersionData version)
    {
        WriteVersion(BIN_VERSION_FILE, version);
    }

    /// <summary>
    /// A missing or unreadable record reads as 0.0.0.0, never null.
    /// </summary>
    private static VersionData ReadVersion(string filename)
    {
        VersionData version = new VersionData(0, 0, 0, 0);
        string path = Path.Combine(DirDefine.DOCUMENT_BINARY_DIR, filename);
        try
        {
            if (File.Exists(path) && !version.Load(File.ReadAllText(path).Trim()))
                Log.Error("BDFileDef: bad version in {0}", path);
        }
        catch (System.Exception e)
        {
            Log.Error("BDFileDef: read {0} fail: {1}", path, e.Message);
        }
        return version;
    }

    private static void WriteVersion(string filename, VersionData version)
    {
        string path = Path.Combine(DirDefine.DOCUMENT_BINARY_DIR, filename);
        try
        {
            BaseHelper.MakDirValid(DirDefine.DOCUMENT_BINARY_DIR);
            File.WriteAllText(path, version.ToString());
        }
        catch (System.Exception e)
        {
            Log.Error("BDFileDef: write {0} fail: {1}", path, e.Message);
        }
    }
}
