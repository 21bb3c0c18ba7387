/*
 * Plans and applies incremental patches. PatchAssist walks an XML list of upgrade entries, each
 * mapping a prev version to a next version, and chains them from the current version toward a
 * target, preferring jumps to major versions. Each step becomes a PatchFileTask that holds mirror
 * urls and a size. PatchFileUpdate writes downloaded archives into the download cache and then
 * unzips the final task's archive into the binary directory. It brackets the unzip with a flag
 * file, so an interrupted release can be detected on the next start. GetRemoteFileSize is a
 * coroutine that reads a remote Content-Length without downloading the body.
 */
using System.Collections.Generic;
using System.Security;
using UnityEngine;


/// <summary>
/// One upgrade step: the version it reaches, plus the mirror urls that serve its archive, handed
/// out in turn by PickUrl.
/// </summary>
public class PatchFileTask
{
    // 已经计算过 size 的文件
    private class PatchFileInfo
    {
        /// <summary>
        /// Taken from the entry's size attribute, so every url of a task carries the same size.
        /// </summary>
        public long size;
        public string url = string.Empty;
    }

    // 保存升级文件 url 地址
    private List<PatchFileInfo> urlList = new List<PatchFileInfo>();
    /// <summary>
    /// Position that PickUrl returns next; GetPickState also reports it as the numerator.
    /// </summary>
    private int urlIndex = 0;
    /// <summary>
    /// GetPatchTasks replaces this with the version the step reaches.
    /// </summary>
    public VersionData version = new VersionData(0, 0, 0, 0);

    // 返回路径和大小，size表示 返回的 路径上的文件的大小
    public string PickUrl(ref long size)
    {
        string ret = string.Empty;
        size = 0;
        if (urlList.Count > 0)
        {
            if (urlIndex >= urlList.Count)
            {
                urlIndex = 0;
            }

            var info = urlList[urlIndex];
            ret = info.url;
            size = info.size;
            urlIndex += 1;
        }
        return ret;
    }

    // 遍历 urlList 列表中每一个 url 的情况，%表示遍历进度
    public string GetPickState()
    {
        // After two picks from three urls this gives "2/3"; after a wrap the count starts again,
        // so the fourth pick gives "1/3".
        return string.Format("{0}/{1}", urlIndex, urlList.Count);
    }

    /// <summary>
    /// Appends in call order, duplicates included, so url1 is the first one picked.
    /// </summary>
    public void pushUrl(string _url, long size)
    {
        PatchFileInfo info = new PatchFileInfo();
        info.url = _url;
        info.size = size;
        urlList.Add(info);
    }
}

public static class PatchAssist
{
    // 在 root 所有的升级配置列表中获取最接近 target 的配置
    public static bool _GetNextConfig(SecurityElement root, VersionData currentVersion, VersionData target, out SecurityElement nextNode, out VersionData nextVersion)
    {
        SecurityElement nextElement = null;
        VersionData newNextVersion = null;
        if (root.Children != null)
        {
            foreach (SecurityElement node in root.Children)
            {
                VersionData prevVersion = new VersionData(0, 0, 0, 0);
                if (!prevVersion.Load(XmlReadHandle.GetAttribute(node, "prev")))
                    continue;
                VersionData nextVer = new VersionData(0,0,0,0);
                if (!nextVer.Load(XmlReadHandle.GetAttribute(node, "next")))
                    continue;
                if (!prevVersion.Equal(currentVersion))
                    continue;

                if (nextVer.Great(target))
                    continue;
                // 这里已经找到了配置，然后我们还需要找到最接近 target 的升级版本
                if (newNextVersion == null)
                {
                    newNextVersion = nextVer;
                    nextElement = node;
                }
                else if (nextVer.Great(newNextVersion))
                {
                    newNextVersion = nextVer;
                    nextElement = node;
                }
            }
        }
        nextVersion = newNextVersion;
        nextNode = nextElement;
        return newNextVersion != null;
    }

    // 扫描符合条件的升级文件下载列表
    // 获取下一个目标升级版本。首先看看能升到大版本，如果不行，试试能不能升级到目标版本
    public static bool GetNextConfig(VersionData current, SecurityElement root, VersionData target, out SecurityElement nextNode, out VersionData nextVersion)
    {
        VersionData majorVersion = new VersionData(0, 0, 0, 0);
        majorVersion.SetValue(target);
        majorVersion.NormalizeToMajorVersion();

        if (_GetNextConfig(root, current, majorVersion, out nextNode, out nextVersion) && nextVersion.Great(current) && nextVersion.IsMajorVersion())
            return true;
        if (_GetNextConfig(root, current, target, out nextNode, out nextVersion) && nextVersion.Great(current))
            return true;
        return false;
    }


    // 获取升级补丁的任务列表。直到 target 版本的任务列表
    // source 表示当前状态， target 表示预期版本，root 表示符合升级条件的升级文件列表
    // 返回升级包的任务列表
    public static List<PatchFileTask> GetPatchTasks(VersionData source, VersionData target, SecurityElement root)
    {
        List <PatchFileTask> taskList = new List<PatchFileTask>();
        while (true)
        {
            // 在配置文件补丁文件列表中获取符合当前版本的配置列表
            SecurityElement nextNode = null;
            VersionData nextVersion = null;

            if (!GetNextConfig(source, root, target, out nextNode, out nextVersion)) // 获取下一个目标升级版本。首先看看能升到大版本，如果不行，试试能不能升级到目标版本
            {
                break;
            }
            PatchFileTask patchTask = new PatchFileTask();
            patchTask.version = nextVersion;

            long size = 0;
            // A missing or non-numeric size leaves 0; for example, size="abc" gives 0.
            string szSize = XmlReadHandle.GetAttribute(nextNode, "size");
            if (!string.IsNullOrEmpty(szSize))
            {
                long _size = 0;
                if (long.TryParse(szSize, out _size))
                {
                    size = _size;
                }
            }
            // Reads url1, url2 and so on up to url99, stopping at the first gap, so entries with
            // url1 and url3 but no url2 yield only url1.
            for (int i = 1; i < 100; i++)
            {
                string url = XmlReadHandle.GetAttribute(nextNode, string.Format("url{0}", i));
                if (string.IsNullOrEmpty(url))
                {
                    break;
                }
                patchTask.pushUrl(url, size);
            }

            // Once added, the task either ends the chain, when its version equals target, or
            // becomes the starting point for the next search through source.
            taskList.Add(patchTask);

            // 已经达到最新版本
            if (nextVersion.Equal(target))
                return taskList;

            // 记录下一个大版本，继续寻找升级列表
            source.SetValue(nextVersion);
        }

        // Reached only when no further step exists; clearing turns a partial chain into an empty
        // result.
        taskList.Clear();
        return taskList;
    }


    // 在文档目录删除所有非大版本的升级补丁包
    public static bool RemoveAllMinFiles()
    {
        if (!System.IO.Directory.Exists(DirDefine.DOCUMENT_PATCH_DIR))
        {
            return true;
        }

        string patchDir = DirDefine.DOCUMENT_PATCH_DIR;
        string[] files = System.IO.Directory.GetFiles(patchDir);
        foreach (string filepath in files)
        {
            string filename = System.IO.Path.GetFileNameWithoutExtension(filepath);
            VersionData fileVersion = new VersionData(0, 0, 0, 0);
            if (!fileVersion.Load(filename))
            {
                continue;
            }
            if (fileVersion.IsMajorVersion())
            {
                continue;
            }
            BaseHelper.ForceDeleteFile(filepath);
        }

        return true;
    }
}

public static class PatchFileUpdate
{
    /// <summary>
    /// Only the existence of this file matters; the "temp" text written into it is never read here.
    /// </summary>
    private static string RELEASE_FILE = "_RELEASE.bytes"; // 扩展文件，释放 streaming 文件的标记文件
    public static string GetReleaseFlagFilepath()
    {
        return System.IO.Path.Combine(DirDefine.DOCUMENT_BINARY_DIR, RELEASE_FILE);
    }

    public static void MarkReleaseFileFlag()
    {
        string filepath = GetReleaseFlagFilepath();
        BaseHelper.ForceDeleteFile(filepath);
        System.IO.File.WriteAllText(filepath, "temp");
    }

    public static void ClearReleaseFileFlag()
    {
        string filepath = GetReleaseFlagFilepath();
        BaseHelper.ForceDeleteFile(filepath);
    }

    public static bool IsLastReleaseFileFailed()
    {
        string filepath = GetReleaseFlagFilepath();
        if (System.IO.File.Exists(filepath))
        {
            return true;
        }
        return false;
    }

    public static string CombineLocalPatchFilepath(string url)
    {
        string filename = System.IO.Path.GetFileName(url);
        return System.IO.Path.Combine(DirDefine.PATCH_DL_CACHE, filename);
    }

    public static int SortePatchFiles(string a, string b) // 升级文件排序，按照大中小的顺序排序
    {
        VersionData vA = new VersionData(0, 0, 0, 0);
        vA.Load(System.IO.Path.GetFileNameWithoutExtension(a));
        VersionData vB = new VersionData(0, 0, 0, 0);
        vB.Load(System.IO.Path.GetFileNameWithoutExtension(b));
        return vA.CompareTo(vB);
        
    }

    // 升级结束之后，复制升级包文件到 Caches 之后，释放升级包
    public static bool ReleasePatchFiles(List<PatchFileTask> tasks, ref string failFilepath)
    {
        Debug.Log("释放所有的补丁包文件...");
        if (tasks.Count == 0)
        {
            return true;
        }
        MarkReleaseFileFlag();

        VFSManager.Ins.UnloadAllPackage();
        ResourceMgr.Ins.UnloadAllPackage();
        for (int i = tasks.Count - 1; i < tasks.Count; i++)
        {
            PatchFileTask task = tasks[i];

            // 获取本地下载的升级文件路径
            long size = 0;
            // PickUrl advances the task's url cursor; only the file name of the returned url is
            // used here.
            string url = task.PickUrl(ref size);
            string filepath = CombineLocalPatchFilepath(url);

            if (!ZipAssist.Uncompress(filepath, DirDefine.DOCUMENT_BINARY_DIR))
            {
                failFilepath = filepath;
                Debug.LogError(string.Format("释放补丁包文件失败: {0}", filepath));
                return false;
            }
            Debug.Log(string.Format("释放补丁包文件成功: {0}", filepath));
            BaseHelper.ForceDeleteFile(filepath); // 移除升级包文件
        }
        
        ClearReleaseFileFlag();
        return true;
    }

    // 文件下载成功之后，移动到下载缓存目录，这里的 url 是下载的 url
    public static int PatchFileDownload(string error, string url, UnityEngine.Networking.DownloadHandler handle)
    {
        return _patchFileDownload(error, url, handle.data);
    }

    public static int PatchFileDownloadWWW(string error, string url, byte[] data)
    {
        return _patchFileDownload(error, url, data);
    }

    public static int _patchFileDownload(string error, string url, byte[] data)
    {
        int ret = DownloadState.DS_OK;
        if (error != null)
        {
            ret = DownloadState.DS_DOWNLOAD_FAIL;
            Debug.LogError(string.Format("Download Fail: {0}, {1}", url, error));
        }
        else
        {
            ret = DownloadState.DS_OK;
            // 文件写入本地缓存
            BaseHelper.MakDirValid(DirDefine.PATCH_DL_CACHE);
            string localFilepath = CombineLocalPatchFilepath(url);
            BaseHelper.ForceDeleteFile(localFilepath);
            try
            {
                System.IO.File.WriteAllBytes(localFilepath, data);
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(localFilepath);
                // Catches a short write that did not throw, such as 1000 bytes expected but 900 on
                // disk.
                if (data.Length != fileInfo.Length)
                {
                    ret = DownloadState.DS_WRITE_FILE_FAIL;
                }
            }
            catch (System.Exception)
            {
                ret = DownloadState.DS_WRITE_FILE_FAIL;
            }
        }
        return ret;
    }

    public delegate void RemoteFileSizeCallback(string url, long size);

    //  通过 HttpWebRequest 获取响应头的 Content-Length，不需要下载全部文件
    public static System.Collections.IEnumerator GetRemoteFileSize(string url, RemoteFileSizeCallback callback, float timeOut = 5.0f)
    {
        float startTime = Time.realtimeSinceStartup;
        System.Net.HttpWebRequest request;
        try
        {
            request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            request.BeginGetResponse((ar) =>
            {
                try
                {
                    var res = (System.Net.HttpWebResponse)request.EndGetResponse(ar);
                    var size = res.ContentLength;
                    res.Close();
                    if (callback != null)
                    {
                        callback(url, size);
                        callback = null;
                    }
                }
                catch (System.Exception)
                {
                    if (callback != null)
                    {
                        callback(url, 0);
                        callback = null;
                    }
                }
            }, null);
        }
        catch (System.Exception)
        {
            if (callback != null)
            {
                callback(url, 0);
                callback = null;
            }
            yield break;
        }
        // Polls once per frame. realtimeSinceStartup ignores timeScale, so a start at 10.0 with
        // timeOut 5 stops waiting at 15.0.
        while (callback != null && Time.realtimeSinceStartup - startTime < timeOut)
            yield return null;
        if (callback != null)
        {
            callback(url, 0);
            callback = null;
        }
    }
}
