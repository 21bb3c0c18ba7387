using System;
using System.IO.Compression;

public static class ZipAssist
{
    /// <summary>
    /// Unpacks a zip archive into dir, keeping its folders and overwriting files already there.
    /// False when the archive is missing or corrupt or a file can't be written; files written
    /// before the failure stay.
    /// </summary>
    public static bool Uncompress(string zipPath, string dir)
    {
        try
        {
            BaseHelper.MakDirValid(dir);
            ZipFile.ExtractToDirectory(zipPath, dir, true);
            return true;
        }
        catch (Exception e)
        {
            Log.Error("ZipAssist.Uncompress {0} fail: {1}", zipPath, e.Message);
            return false;
        }
    }
}
