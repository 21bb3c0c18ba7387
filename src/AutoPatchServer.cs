/*
 * Runs the client's patch update. On "EnterVersionCheck" it downloads the server version file and
 * compares the server, binary and local versions. It then finishes, hands off to the
 * install-package path, or fetches the patch list. The list text waits in patchListContent until
 * "UserConfirmDownloadPatchFile" clears it and starts a coroutine. That coroutine builds
 * PatchFileTask items, downloads them through DownloadPatchFile, releases the files and writes the
 * new local version. Failed version-file and patch-list downloads are retried after RETRY_TIME
 * seconds through Invoke, and progress and errors reach other code only as Eventer events.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security;
using UnityEngine;

//系统检查补丁包时序图:
//1: enter progress ui : version check
//2: checking server version file
//3: check server file exist
//4: request client version
//5: got server version
//6: local version read
//7: local version matched
//8: matched: enter progress
//9: local version update matched
//10: compare local version
//11: local version larger error handler
//12: local version smaller normal case

public class AutoPatchServer : MonoBehaviourEx
{
	//单例
	private static AutoPatchServer ins = null;
	/// <summary>
	/// Seconds before a failed version-file or patch-list download is retried; it is also passed to
	/// GetRemoteFileSize.
	/// </summary>
	private const float RETRY_TIME = 5.0f;

	//状态
	private string patchListContent = string.Empty;
	/// <summary>
	/// Read from the version file attribute for the current platform and reused by each patch-list
	/// retry.
	/// </summary>
	private string patchUpdateFileUrl = string.Empty;

	//构造
	private AutoPatchServer()
	{
		// A second instance logs an error but still replaces the stored singleton.
		if (null != ins) Log.Error("AutoPatchServer Recreate!!");
		ins = this;
	}

	//public
	public static AutoPatchServer Ins { get { return AutoPatchServer.ins; } }

	void Awake()
	{
		scope.ClearEvent();
		// These two events start the version check and the patch download after the user confirms.
		scope.Listen("EnterVersionCheck", OnEnterVersionCheck);
		scope.Listen("UserConfirmDownloadPatchFile", OnUserConfirmDownloadPatchFile);
	}

	//ui进入version check步骤
	void OnEnterVersionCheck(params object[] args)
	{
		GameLog.Procedure("AutoPatch: Version Update Start...");
		Eventer.Fire("ServerVersionFileDownloadStart");
		// The version file comes from GlobeVar.pickCdnUrl, and its result is handled in
		// OnVersionFileDownload.
		MonoBehaviourSingleton<DownloadManager>.Ins.DownloadByWWW(
			GlobeVar.pickCdnUrl, OnVersionFileDownload, false);
	}

	public delegate void TaskCallback(bool succ);

	IEnumerator DownloadPatchFile(PatchFileTask task, TaskCallback taskCallback)
	{
		// Loops with no retry limit until a download succeeds or a write fails, so empty URLs,
		// unknown sizes and download failures just wait and try again.
		while(true)
		{
			//拿到可用的url和文件size, 不可用的不会继续重试
			long fileSize = 0;
			// PickUrl returns the URL and fills fileSize through the ref argument.
			string url = task.PickUrl(ref fileSize);
			if (string.IsNullOrEmpty(url))
			{
				Log.Error("补丁包地址配置错误,为空,继续重试下一个地址: {0}", task.GetPickState());
				yield return new WaitForSeconds(0.5f);
				continue;
			}

			//过于旧的补丁包没有size, 远程获取
			if (fileSize == 0)
			{
				// The callback overwrites fileSize, so it stays 0 if no size is reported, and the
				// check below then skips this attempt.
				yield return StartCoroutine(
					PatchFileUpdate.GetRemoteFileSize(url, delegate(string _url, long size) { fileSize = size; }, RETRY_TIME));
			}

			//状态消息
			Eventer.Fire("StartDownloadingFile", url, fileSize);

			//下载尺寸依然不合法的跳过这个地址,可能需要跳过该地址后继续进行下载
			if (fileSize == 0)
			{
				Log.Logic("无法获取远程文件信息: {0}", url);
				yield return new WaitForSeconds(1f);
				continue;
			}

			//下载
			object[] args = new object[] { url };
			// The download callback sets result, and the coroutine polls it once per frame until
			// it leaves DS_DOWNLOADING.
			int result = DownloadState.DS_DOWNLOADING;
			MonoBehaviourSingleton<DownloadManager>.Ins.DownloadByWWW(
				url,
				delegate(byte[] data, string error, string _url)
				{
					// PatchFileDownloadWWW turns the error and data into a DownloadState value.
					result = PatchFileUpdate.PatchFileDownloadWWW(error, _url, data);
				},
				true);

			while (result == DownloadState.DS_DOWNLOADING)
				yield return null;

			//已下载到md5列表中的文件,解包并校验,此时文件要么已populate,要么为空
			if (result == DownloadState.DS_OK)
			{
				Log.Logic("补丁包下载成功: {0}", url);
				Eventer.Fire("DownloadingFileDone", args);
				// Success reports true to the caller and ends the coroutine.
				taskCallback(true);
				yield break;
			}
			//文件写入失败是不能继续的继续要么覆盖了磁盘空间,要么修改了只读文件
			if (result == DownloadState.DS_WRITE_FILE_FAIL)
			{
				Log.Error("补丁包写入失败: {0}", url);
				Eventer.Fire("DownloadFileWriteError", args);
				// A write failure is final: the caller gets false and there is no retry.
				taskCallback(false);
				yield break;
			}
			//未知错误情况时, 重试
			if (result == DownloadState.DS_DOWNLOAD_FAIL)
			{
				// After DS_DOWNLOAD_FAIL it waits 1 second and picks a URL again; any other result
				// value also loops, but with no delay.
				Log.Error("补丁包下载失败: {0}", url);
				yield return new WaitForSeconds(1);
				Log.Error("Download Again: {0}", url);
			}
		}
	}

	/// <summary>
	/// Shared end of every successful path, which sets the start progress to 1.0.
	/// </summary>
	void OnVersionUpdateFinish()
	{
		GameLog.Procedure("AutoPatch: Version Update Finish!");
		Eventer.Fire("LeaveVersionCheck");
		Eventer.Fire("VersionUpdateFinished");
		Eventer.Fire("GameStartProgressValue", 1.0f);
	}

	//public interface for patch download size
	public List<PatchFileTask> GetDownLoadFileTaskList(string xmlString)
	{
		// GetPatchTasks gets a clone of the local version, not GlobeVar.localVersion itself.
		SecurityElement root = XmlReadHandle.ReadString(xmlString);
		VersionData localVersion = GlobeVar.localVersion.Clone();
		return PatchAssist.GetPatchTasks(localVersion, GlobeVar.serverVersion, root);

	}

	public long GetDownLoadFileTaskSize()
	{
		// No held list, either before the download or after the user confirmed and it was cleared,
		// means a size of 0.
		if (patchListContent == null || patchListContent == string.Empty)
		{
			return 0;
		}

		// Re-parses the list on every call and adds up the sizes PickUrl reports; for example,
		// tasks of 3 MB and 5 MB give 8 MB.
		List<PatchFileTask> tasks = GetDownLoadFileTaskList(patchListContent);
		long fullDownLoadSize = 0;
		foreach (PatchFileTask task in tasks)
		{
			long fileSize = 0;
			//url不起作用，只起作用filesize
			string url = task.PickUrl(ref fileSize);
			fullDownLoadSize += fileSize;
		}
		return fullDownLoadSize;
	}

	public long GetLastDownLoadFileTaskSize()
	{
		if (patchListContent == null || patchListContent == string.Empty)
		{
			return 0;
		}

		List<PatchFileTask> tasks = GetDownLoadFileTaskList(patchListContent);
		if (tasks.Count > 0)
		{
			long fileSize = 0;
			// Only the size of the last task in the list is returned.
			string url = tasks[tasks.Count - 1].PickUrl(ref fileSize);
			return fileSize;
		}
		
		return 0;

	}

	//得到补丁文件之后要开始更新了,具体流程是这样的:
	//1: 解析补丁文件列表,得到要下载的文件列表
	//2: 创建目录column
	//3: 加入异步发送列表
	//4: 传输完成
	//5: 检查columns下载完成, 检查MD5, 对比失败, 重新下载
	//6: 检查成功后, 解压缩到数据目录,并更新MD5文件
	IEnumerator StartDownloadPatchFiles(string xmlString)
	{
		//将补丁包内容变成一个个要下载的PatchFileTask
		SecurityElement root = XmlReadHandle.ReadString(xmlString);
		VersionData localVersion = GlobeVar.localVersion.Clone();

		List<PatchFileTask> tasks = PatchAssist.GetPatchTasks(localVersion, GlobeVar.serverVersion, root);
		int count = tasks.Count;
		// An empty task list fires CdnPatchFileInvalid and stops without finishing the update.
		if (count == 0) { Eventer.Fire("CdnPatchFileInvalid"); yield break; }

		//开始执行每一小块的下载任务
		Eventer.Fire("StartVersionPatchTask", 1);
		for (int i = count - 1; i < tasks.Count; ++i)                         //每一小块包按序下载
		{
			PatchFileTask task = tasks[i];
			Eventer.Fire("NewVersionBatchDownload", GlobeVar.localVersion, task.version);
			bool taskSucc = false;
			yield return StartCoroutine(DownloadPatchFile(task, delegate(bool succ) { taskSucc = succ; }));
			// A failed task stops the whole update before the local version is advanced for it.
			if (false == taskSucc) yield break;
			// The in-memory local version moves forward after each task, and a major version also
			// calls RemoveAllMinFiles.
			GlobeVar.localVersion.SetValue(task.version);
			if (task.version.IsMajorVersion()) PatchAssist.RemoveAllMinFiles();
		}

		//包下载和校验完成了, file md5 file writed
		string failFilepath = string.Empty;
		// ReleasePatchFiles reports the path that failed through failFilepath.
		if (false == PatchFileUpdate.ReleasePatchFiles(tasks, ref failFilepath))
		{
			Eventer.Fire("DownloadFileWriteError", failFilepath);
			yield break;
		}

		//更新之后js文件要变更,有可能自己就执行不到,所以放在update之后,不允许再返回到updat中
		BDFileDef.WriteLocalVersionData(GlobeVar.localVersion);
		OnVersionUpdateFinish();
	}

	void ServerVersionFileDownloadRetry()
	{
		GameLog.Procedure("AutoPatch: ServerVersionFileDownloadRetry!");
		// Passes null args and restarts the whole check, including the start event.
		OnEnterVersionCheck(null);
	}

	//发送patchlist请求
	void ServerPatchFileDownloadStart()
	{
		Eventer.Fire("ServerPatchFileDownloadStart");
		MonoBehaviourSingleton<DownloadManager>.Ins.DownloadByWWW(
			patchUpdateFileUrl, OnPatchListDownload, false);
	}

	//收到patchlist
	void OnPatchListDownload(byte[] data, string error, string url)
	{
		//文件下载错误
		if (error != null)
		{
			Log.Error("{0}, {1}", error, url);
			Eventer.Fire("ServerPatchFileDownloadFail");
			// Invoke finds the retry by method name, so renaming ServerPatchFileDownloadStart
			// would break it.
			Invoke("ServerPatchFileDownloadStart", RETRY_TIME);
			return;
		}

		// The download itself starts only when the user confirms.
		patchListContent = BaseHelper.TrimBom2Utf8(data);
		Eventer.Fire("QueryUserDownloadPatchFiles");
	}

	//用户选择确定下载
	void OnUserConfirmDownloadPatchFile(params object[] args)
	{
		// Also rejects a repeated confirmation, because the list is cleared below.
		if (string.IsNullOrEmpty(patchListContent))
		{
			Log.Error("patchListContent = empty!"); return;
		}

		string xmlText = patchListContent;
		// Cleared before the coroutine starts, so a second confirmation cannot start another
		// download.
		patchListContent = string.Empty;
		StartCoroutine(StartDownloadPatchFiles(xmlText));
	}

	//收到版本文件
	void OnVersionFileDownload(byte[] data, string error, string url)
	{
		//文件下载错误
		if (error != null)
		{
			Log.Error("{0}, {1}", error, url);
			Eventer.Fire("ServerVersionFileDownloadFail");
			Invoke("ServerVersionFileDownloadRetry", RETRY_TIME);
			return;
		}

		//文件内容错误
		string xmlText = BaseHelper.TrimBom2Utf8(data);
		SecurityElement root = XmlReadHandle.ReadString(xmlText);
		// Unparseable or badly versioned files are reported as invalid and are not retried.
		if (null == root)
		{
			Log.Error("{0} UpdateFormatInvalid={1}", url, xmlText);
			Eventer.Fire("ServerVersionFileInvalid");
			return;
		}

		//读取版本信息
		string currentVersion = XmlReadHandle.GetAttribute(root, "current");
		if (!GlobeVar.serverVersion.Load(currentVersion))
		{
			Log.Error("{0} UpdateFormatInvalid!", url);
			Eventer.Fire("ServerVersionFileInvalid");
			return;
		}

		//远程版本小于本地版本, 资源版控制
		if (GlobeVar.binaryVersion.Great(GlobeVar.serverVersion))
		{
			// The binary is newer than the server: only an OK QA dispatch lets the game go on.
			QaRedirectCode qaCode = QaRedirect.SetQaDispatch(root);

			//资源版管理员得到正常的情况下直接进入版本检查状态
			if (qaCode == QaRedirectCode.OK) { OnVersionUpdateFinish(); return; }

			//非资源版管理员遇到更新情况或错误情况时,踢出游戏
			Log.Error("{0} Qa Invalid! bin={1}", url, GlobeVar.binaryVersion.ToString());
			Eventer.Fire("ServerVersionFileInvalid");
			return;
		}
		//更新dispatch port
		string dispatchPort = XmlReadHandle.GetAttribute(root, "dispatchPort");
		int dispatchPortInt = 0;
		// The dispatch port changes only when the attribute is present and parses as an integer.
		if (!string.IsNullOrEmpty(dispatchPort) && int.TryParse(dispatchPort, out dispatchPortInt))
		{
			GlobeVar.dispatchPort = dispatchPortInt;
		}

		//当前包版本和下次使用的包版本不相等,切换到安装包更新逻辑
		VersionData serverTmp = GlobeVar.serverVersion.Clone();
		// Both versions are normalized to binary form; if they differ, InstallBinRedirect takes
		// over and patching stops.
		serverTmp.NormalizeToBinaryVersion();

		VersionData binaryTmp = GlobeVar.binaryVersion.Clone();
		binaryTmp.NormalizeToBinaryVersion();
		
		if (!serverTmp.Equal(binaryTmp))
		{
			InstallBinRedirect.SetEnv(root);
			return;
		}


		//远程版本和本地版本相等, 跳过补丁更新
		if (GlobeVar.serverVersion.Equal(GlobeVar.localVersion))
		{
			// Versions are equal, so there is nothing to patch.
			OnVersionUpdateFinish();
			return;
		}

		//远程大于本地, 需要打补丁
		if (GlobeVar.serverVersion.Great(GlobeVar.localVersion))
		{
			//得到补丁文件列表的url地址
			patchUpdateFileUrl = XmlReadHandle.GetAttribute(root, InstallBinRedirect.GetPlatformString());
			// The patch list URL is read from the platform-named attribute of the version file.
			ServerPatchFileDownloadStart();
			return;
		}

		//远程版本小于本地版本,但是不是资源版管理员,正常流程时不会遇到
		GameLog.Procedure(string.Format("AutoPatch Error: local={0}, server={1}. #1", GlobeVar.localVersion, GlobeVar.serverVersion));
		// A local version newer than the server is logged and treated as finished.
		OnVersionUpdateFinish();
	}

	protected override void OnDestroyEx()
	{

	}
}
