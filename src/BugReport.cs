/*
 * Captures warnings, errors, asserts and exceptions from Unity's threaded log callback into a
 * shared buffer. On the main thread, Update appends that buffer to a log file in the document
 * directory, after a version and device header. At Start, and again on the "GameShutdown" event,
 * the previous file is read up to a size cap and deleted. It is then split back into header and
 * body and posted as a form, along with server and player details saved in PlayerPrefs. The buffer
 * is shared between threads under lockObj, and Start must run first so the file name is set before
 * Update or an upload uses it.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Text;
using System.Collections.Generic;
using LuaInterface;

using DebugLog = UnityEngine.Debug;

/// <summary>
/// Collects non-Log messages from any thread into a buffer, appends them to a file under
/// DOCUMENT_DIR on the main thread, and uploads the previous file at start and on "GameShutdown".
/// </summary>
public class BugReport : MonoBehaviourEx {
	/// <summary>
	/// Fields of one report as recovered by parseLogStr; UploadLogContent URL-escapes each of them
	/// before posting.
	/// </summary>
	protected struct ReportData {
		public string log;
		public string version;
		public string deviceinfo;
	};

    /// <summary>
    /// These are PlayerPrefs key names, not values: they hold the server address, player id and
    /// game type for the next upload, and are deleted once a form is built.
    /// </summary>
    public static string BUGREPORT_CONNECT_ADDR = "BUGREPORT_CONNECT_ADDR";
    public static string BUGREPORT_PLAYER_ID = "BUGREPORT_PLAYER_ID";
    public static string BUGREPORT_GAME_GENRES = "BUGREPORT_GAME_GENRES";


	/// <summary>
	/// Separates the header, device and log segments in the file: Update writes it after each of
	/// the first two, and parseLogStr splits on it.
	/// </summary>
	public const string SegmentSeparator = "`";
    private const string logName = "_board_log.log";
    /// <summary>
    /// Empty until Start combines it with DOCUMENT_DIR.
    /// </summary>
    private static string outFilename = string.Empty;

    /// <summary>
    /// cache is filled from any thread and drained by Update; writer is opened lazily by Update and
    /// closed by uploadLastSessionLog, so each new file starts with a header.
    /// </summary>
    private static StringBuilder cache = new StringBuilder();
    private static StreamWriter writer = null;

    /// <summary>
    /// A message containing any of these substrings is dropped; with the array empty, none is.
    /// </summary>
    private static string[] filters = new string[] {
		
	};

    private static volatile object lockObj = new object(); 

	/// <summary>
	/// Last frame that got a timestamp line; starting at -1 makes the first captured message always
	/// get one.
	/// </summary>
	private static long frameCount = -1;

	#region Event_Function
	/// <summary>
	/// Sets outFilename before uploading, because the upload reads that path. The log handler is
	/// attached only after the upload has cleared the buffer.
	/// </summary>
	public void Start() {
        outFilename = Path.Combine(DirDefine.DOCUMENT_DIR, logName);
        // Stores the server address and the current game type for the next report.
        scope.Listen("BUGREPORT_CONNECT", (args) => {
            string serverAddr = (string)args[0];
            PlayerPrefs.SetString(BUGREPORT_CONNECT_ADDR, serverAddr);
            PlayerPrefs.SetString(BUGREPORT_GAME_GENRES, GameManager.CUR_GAME_TYPE.ToString());
        });

        scope.Listen("BUGREPORT_LOGIN", (args) => {
            string playerId = (string)args[0];
            PlayerPrefs.SetString(BUGREPORT_PLAYER_ID, playerId);
        });

        // On shutdown the current session's file is uploaded at once rather than at the next
        // launch.
        scope.Listen("GameShutdown", (args) => {
            uploadLastSessionLog();
        });

        uploadLastSessionLog();
		
		Application.logMessageReceivedThreaded += Application_logMessageReceivedThreaded;
	}

    protected override void OnDestroyEx() {
		
	}
    #endregion

	private void uploadLastSessionLog() {
		//关闭该次的Log流，开启新的Log流Log.StreamWriter 
		if(writer!=null) {
			try {
				writer.Close();
				writer.Dispose();
				writer = null;
			} catch(Exception) {
				//do nothing
			}
		}

        if (File.Exists(outFilename)) {
			// Read cap in bytes: bugMaxLen (20480), or four times that (81920) on Wi-Fi. Anything
			// past the cap is not sent.
			int readLen = GlobeVar.bugMaxLen;
			if(SystemUtils.IsWifiEnable()) {
				readLen = GlobeVar.bugMaxLen << 2;
			}

			string str = string.Empty;
            try {
                FileStream fs = File.OpenRead(outFilename);
                int len = Math.Min((int)fs.Length, readLen);
                byte[] datas = new byte[len];
                fs.Read(datas, 0, len);
                fs.Close();
                fs.Dispose();
                str = BaseHelper.TrimBom2Utf8(datas);
                // The file is deleted after reading, so each upload covers one session; a failure
                // at any step is swallowed and leaves the file in place.
                File.Delete(outFilename);
            } catch (Exception) {
                //do nothing
            }

			if (!string.IsNullOrEmpty(str)) {
				StartCoroutine(UploadLogContent(str, GlobeVar.bugReportUrl));
			}
		}
		
		// Buffered messages not yet written are discarded, so the new file holds only its header
		// at first.
		lock(lockObj) {
			cache.Length = 0;
		}
		writer = null;
	}

	/// <summary>
	/// Runs on whichever thread logs, so it touches shared state only inside lockObj. Plain Log
	/// messages are ignored, and every other type gets a tab and a one-letter tag: an error "x"
	/// becomes "\t(E)x".
	/// </summary>
	private void Application_logMessageReceivedThreaded(string logString, string stackTrace, LogType type) {
        if (type == LogType.Log) {
			return;
		}

		for(int i = 0; i < filters.Length; ++i) {
			if(logString.IndexOf(filters[i]) >= 0) {
				return;
			}
		}

		string prefix = string.Empty;
		switch(type) {
			case LogType.Error:		{prefix = "\t(E)";} break;
			case LogType.Warning:	{prefix = "\t(W)";} break;
			case LogType.Assert:	{prefix = "\t(A)";} break;
			case LogType.Exception:	{prefix = "\t(X)";} break;
			default:				{prefix = "\t(?)";} break;
		}

		lock(lockObj) {
			long cur = Time.frameCount;
			// A timestamp and frame line is written once per frame in which something is logged,
			// grouping that frame's messages under it.
			if(cur > frameCount) {
				cache.Append(DateTime.Now.ToString("[MM/dd HH:mm:ss]"));
				cache.AppendLine(" Frame " +cur);
				frameCount = cur;
			}

			cache.Append(prefix);
			cache.AppendLine(logString);
		}
	}

	/// <summary>
	/// Splits on the separator with empty pieces removed, so "H`D`a`b" gives version "H",
	/// deviceinfo "D" and log "ab". Separators inside the log body are lost, and an empty header or
	/// device segment shifts the rest up.
	/// </summary>
	protected ReportData parseLogStr(string str) {
		ReportData post = new ReportData();
		
		string[] segs = str.Split(new string[]{SegmentSeparator}, StringSplitOptions.RemoveEmptyEntries);
		post.version = segs.Length > 0 ? segs[0] : string.Empty;
		post.deviceinfo = segs.Length > 1 ? segs[1] : string.Empty;

		StringBuilder sb = new StringBuilder(str.Length);
		for(int i = 2; i < segs.Length; ++i) {
			sb.Append(segs[i]);
		}
		post.log = sb.ToString();
		return post;
	}

    /// <summary>
    /// Sends the parsed report, a platform code (1 Android, 2 iOS, 3 Windows, 4 macOS, 0 otherwise)
    /// and the saved PlayerPrefs values as a POST form; the response is awaited but not checked.
    /// </summary>
    private System.Collections.IEnumerator UploadLogContent(string str, string crashReportUrl) {
		ReportData post = parseLogStr(str);
		post.version = WWW.EscapeURL(post.version);
		post.deviceinfo = WWW.EscapeURL(post.deviceinfo);
		post.log = WWW.EscapeURL(post.log);
		
		int platform = 0;
		if(Application.platform == RuntimePlatform.Android) {
			platform = 1;
		} else if(Application.platform == RuntimePlatform.IPhonePlayer) {
			platform = 2;
		} else if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer) {
			platform = 3;
		} else if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer) {
			platform = 4;
		}
        string url = string.Format("{0}", crashReportUrl);
        WWWForm form = new WWWForm();
        form.AddField("version", post.version);
        form.AddField("deviceinfo", post.deviceinfo);
        form.AddField("content", post.log);
        form.AddField("platform", platform.ToString());
        form.AddField("server_addr", PlayerPrefs.GetString(BUGREPORT_CONNECT_ADDR, string.Empty));
        form.AddField("player_id", PlayerPrefs.GetString(BUGREPORT_PLAYER_ID, string.Empty));
        form.AddField("game_genres", PlayerPrefs.GetString(BUGREPORT_GAME_GENRES, string.Empty));

        // The keys are removed before the request completes, so each value applies to one upload
        // only until the events in Start set it again.
        PlayerPrefs.DeleteKey(BUGREPORT_CONNECT_ADDR);
        PlayerPrefs.DeleteKey(BUGREPORT_PLAYER_ID);
        PlayerPrefs.DeleteKey(BUGREPORT_GAME_GENRES);
        WWW www = new WWW(url, form);
        yield return www;
    }

	/// <summary>
	/// Main-thread drain: opens the file when first needed, then moves the buffer into it under the
	/// lock.
	/// </summary>
	private void Update() {
		if(cache.Length == 0) {
			return;
		}

		// The header written here becomes the first two segments, which parseLogStr later reads
		// back as version and device info.
		if (writer == null) {
            StringBuilder sb = new StringBuilder();
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			VersionData localVersion = BDFileDef.ReadLocalVersionData();
			
			string head = string.Format("Time={0},Bin={1},Local={2}{3}", now, GlobeVar.binaryVersion.ToString(), localVersion.ToString(), SegmentSeparator);
			sb.Append(head);
			sb.Append(string.Format("dev={0};", SystemInfo.deviceModel));
            sb.Append(string.Format("uid={0};", SystemInfo.deviceUniqueIdentifier));
			sb.Append(string.Format("os={0};", SystemInfo.operatingSystem));
			sb.Append(string.Format("mem={0};", SystemInfo.systemMemorySize));
			sb.Append(SegmentSeparator);

			try {
				// Append mode keeps any earlier content if the file was not deleted. On failure
				// the buffer is left intact, and the open is retried next frame.
				writer = new StreamWriter(outFilename, true, Encoding.UTF8);
				writer.Write(sb.ToString());
				writer.Flush();
			} catch(Exception e) {
				writer = null;
				Log.Logic("Write Bug Report File: {0} Fail!, Info={1}", outFilename, e.ToString());
				return;
			}
		}
		
		// Clearing inside the same lock as the write means no message logged by another thread can
		// land between the two steps and be lost.
		lock(lockObj) {
			writer.Write(cache.ToString());
			writer.Flush();
			cache.Length = 0;
		}
	}
}
