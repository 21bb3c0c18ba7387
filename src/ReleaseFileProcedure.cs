/*
 * Unpacks the built-in data files into persistent storage. Run creates a GameObject carrying this
 * component, and Start launches a coroutine that first deletes leftover .bytes files and then
 * releases each entry of BDFileDef.files. It then wipes the patch and download-cache directories
 * and records the binary version as both the local and the binary version. If any file fails to
 * release, it fires GameVersionInitFailed and stops; on success it fires EnterVersionUpdateCheck.
 * The object destroys itself in both cases.
 */
using UnityEngine;
using System.Collections;
using System.Security;
using System.IO;

public class ReleaseFileProcedure : MonoBehaviour
{
    public const float ReleaseFileProgress = 0.5f;
    public const float UpdateFileProgress = 0.5f;

    void Start() {
        StartCoroutine(ReleaseFile());
    }

    IEnumerator ReleaseFile() {
        yield return new WaitForEndOfFrame();
        // 清理所有之前还没有清除的 .bytes 文件
        InitDocumentDir(DirDefine.DOCUMENT_BINARY_DIR);
        yield return new WaitForEndOfFrame();

        // 释放所有游戏里面设置的资源文件
        int total = BDFileDef.files.Count;
        for (int i = 0; i < total; i++)
        {
            BDFileInfo file = BDFileDef.files[i];
            string filepath = Path.Combine(DirDefine.DOCUMENT_DIR, file.documentPathname);
            if (VfsHelper.ReleaseAssetToPersistent(filepath, file.internalAssetPath))
            {
                // Release fills the first half of the progress bar. With total 4, the second file
                // (i=1) reports 0.5/4*2 = 0.25 and the last reports 0.5.
                float value = (ReleaseFileProcedure.ReleaseFileProgress / total) * (i + 1);
                Eventer.Fire("GameStartProgressValue", value);
                yield return new WaitForEndOfFrame();
            }
            else
            {
                Debug.LogError(string.Format("Release File {0} Fail!", file.internalAssetPath));
                Eventer.Fire("GameVersionInitFailed", VersionInitErrorCode.DATA_BAD);
                SDKSender.SendSDKCommand("EventPoint","GAME_UNPACK_FAIL");
                Clear();
                yield break;
            }
        }

        // 清理 VersionUpdate 更新目录
        if (Directory.Exists(DirDefine.DOCUMENT_PATCH_DIR)) {
            // With the patch directory gone, ResourceMgr finds no patch files and loads the
            // built-in bundles instead.
            Directory.Delete(DirDefine.DOCUMENT_PATCH_DIR, true);
        }
        if (Directory.Exists(DirDefine.PATCH_DL_CACHE)) {
            Directory.Delete(DirDefine.PATCH_DL_CACHE, true);
        }

        // 初始化当前版本为二进制包版本，写入本地版本文件
        GlobeVar.localVersion.SetValue(GlobeVar.binaryVersion);
        BDFileDef.WriteLocalVersionData(GlobeVar.binaryVersion);
        BDFileDef.WriteBinVersionData(GlobeVar.binaryVersion);

        // The flag from an interrupted ReleasePatchFiles is dropped, because the patch directories
        // it concerned were just deleted.
        bool isLastReleaseFileFail = PatchFileUpdate.IsLastReleaseFileFailed();
        if (isLastReleaseFileFail)
        {
            PatchFileUpdate.ClearReleaseFileFlag();
        }

        yield return new WaitForEndOfFrame();
        SDKSender.SendSDKCommand("EventPoint","GAME_UNPACK_OK");
        Eventer.Fire("GameStartProgressValue", ReleaseFileProcedure.ReleaseFileProgress);

        yield return new WaitForEndOfFrame();
        // Destroy takes effect at the end of the frame, so the event fired after Clear still runs
        // within this coroutine step.
        Clear();

        Eventer.Fire("EnterVersionUpdateCheck");
    }

    /// <summary>
    /// 释放文件用到
    /// </summary>
    private static void InitDocumentDir(string path)
    {
        if (!Directory.Exists(path))
        {
            return;
        }

        // 找到上次没有移除的 .bytes 文件，移除掉
        string[] filenames = Directory.GetFiles(path, "*.bytes", SearchOption.AllDirectories);
        if (filenames != null && filenames.Length > 0)
        {
            foreach (string filename in filenames)
            {
                BaseHelper.ForceDeleteFile(filename);
            }
        }
    }

    void Clear()
    {
        GameObject.Destroy(this.gameObject);
    }

    public static void Run() {
        GameObject go = new GameObject("__ReleaseFileProcedure__");
        go.AddComponent<ReleaseFileProcedure>();
    }
}
