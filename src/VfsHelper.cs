/*
 * Helpers for reading bundled resource data and preparing runtime config. A single-byte XOR toggle
 * encodes package buffers and names, a bundled asset can be copied out to a file on disk with a
 * size check, and XML kept under BinaryData in Resources is parsed into SecurityElement trees.
 * InitConfig reads the bundled version and config XML into GlobeVar. IsNeedReleaseFile then
 * compares that bundled version against the one last recorded on disk, so InitConfig must run
 * first.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using Security = System.Security;
using SecurityElement = System.Security.SecurityElement;

static public class VfsHelper
{
	const byte XOR_CHAR = 0x7F;   //xor
	static public string NormalizePath(string path)
	{
		// Backslashes become slashes first, so mixed separators also collapse; one Replace pass
		// turns "a///b" into "a//b", not "a/b".
		path = path.Replace('\\', '/');
		path = path.Replace("//", "/");
		return path;
	}

	/// <summary>
	/// Toggles every byte in place with XOR_CHAR; a zero encrypt flag leaves the buffer untouched,
	/// and any other value applies the toggle. XOR is its own inverse, so the same call both
	/// encodes and decodes.
	/// </summary>
	static public void XorBuff(ref byte[] buff, int encrypt)
	{
		if (encrypt == 0)
			return;
		for (int i = 0; i < buff.Length; ++i)
		{
			buff[i] = (byte)(buff[i] ^ XOR_CHAR);
		}
	}

	static public byte[] StringToBuff(string str, int encrypt)
	{
		// Each char is cut to its low byte, so only characters below 256 survive unchanged; the
		// result is as long as the string.
		byte[] ret = new byte[str.Length];
		for (int i = 0; i < str.Length; ++i)
			ret[i] = (byte)str[i];
		XorBuff (ref ret, encrypt);
		return ret;
	}

	static public string BuffToString(byte[] buff, int encrypt)
	{
		XorBuff (ref buff, encrypt);
		// The caller's array is XOR-ed in place before decoding with the platform default
		// encoding, not explicitly UTF-8.
		return System.Text.Encoding.Default.GetString (buff);
	}

	/// <summary>
	/// Copies a bundled text asset's bytes to dst and creates its directory; it returns false and
	/// deletes dst when the written length differs or writing throws. Once loaded, the asset is
	/// unloaded on every path.
	/// </summary>
	static public bool ReleaseAssetToPersistent(string dst, string src)
	{
		TextAsset asset = Resources.Load (src) as TextAsset;
		if (asset == null)
		{
			Debug.LogError (string.Format ("Resource Load {0} Fail!", src));
			return false;
		}
		if (asset.bytes == null)
		{
			Resources.UnloadAsset(asset); 
			Debug.LogError (string.Format ("Resource {0} bytes = null!", src));
			return false;
		}

		bool ret = true;
		try
		{
			string dir = Path.GetDirectoryName(dst);
			if (!BaseHelper.MakDirValid(dir)) {
				Resources.UnloadAsset(asset);
				return false;
			}
			File.WriteAllBytes(dst, asset.bytes);

			// Reading the length back from disk catches a short write that raised no exception.
			long wantedSize = asset.bytes.Length;
			FileInfo fileinfo = new FileInfo (dst);
			long realSize = fileinfo.Length;
			if (wantedSize != realSize) {
				ret = false;
				BaseHelper.ForceDeleteFile (dst);
				Debug.LogError (string.Format ("Release File {0} Fail, src size={1}, dst={2}, diff", dst, 
					asset.bytes.Length, realSize));
			}
		}
		catch (Exception e)
		{
			ret = false;
			BaseHelper.ForceDeleteFile (dst);//can't write, delete
			Debug.LogError (string.Format ("Release File {0} Fail, Exception: {1}!", dst, e.ToString()));
		}
		Resources.UnloadAsset(asset);
		ResourceMgr.UnloadAssets(true);

		Log.Logic ("Release File: {0} Success...", dst);
		return ret;
	}

	static public SecurityElement ReadBinaryDataXml(string path)
	{
		TextAsset asset = ReadBinaryData (path);
		if (asset != null) {
			// XmlReadHandle.ReadString returns null on a parse error, so null here means either a
			// missing asset or bad XML.
			SecurityElement doc = XmlReadHandle.ReadString (BaseHelper.TrimBom2Utf8(asset.bytes));
			Resources.UnloadAsset (asset);
			return doc;
		}
		return null;
	}

	static public bool ReadInternalVersionInfo()
	{
		SecurityElement versionNode = ReadBinaryDataXml ("Config/Version");
		if (versionNode == null)
			return false;
		VersionData ver = new VersionData (0, 0, 0, 0);
		// A missing bundleVersion attribute reaches Load as an empty string, not null.
		if (!ver.Load (versionNode.GetAttribute ("bundleVersion")))
			return false;
		GlobeVar.binaryVersion.SetValue (ver);
		return true;
	}

	static public bool ReadInternalConfigInfo()
	{
		SecurityElement configNode = ReadBinaryDataXml ("Config/Config");
		if (configNode == null)
			return false;
		// Only bugMaxLength is validated; the other attributes are passed on as read, as empty
		// strings when absent.
		GlobeVar.setCdnUrl(configNode.GetAttribute("cdnUrl"));
		GlobeVar.v2GameId = configNode.GetAttribute("v2GameId");
		GlobeVar.bugReportUrl = configNode.GetAttribute("bugReportUrl");
		// GetAttribute gives "" for a missing attribute, which is not a number: the config is bad.
		int bugMaxLen;
		if (!int.TryParse(configNode.GetAttribute("bugMaxLength"), out bugMaxLen))
			return false;
		GlobeVar.bugMaxLen = bugMaxLen;
		GlobeVar.noticeServerUrl = configNode.GetAttribute("noticeServerUrl");
		return true;
	}

	static public int InitConfig()
	{
		// An environment failure returns at once. Otherwise both readers run even if the first
		// fails, and either failure gives DATA_BAD.
		if (!DirDefine.CheckAndFixAndroidDocumentDir ()) {
			return VersionInitErrorCode.ENV_CHECK_FAIL;
		}

		int retVal = VersionInitErrorCode.OK;

		//读取config.xml
		if (!ReadInternalVersionInfo ()) {
			Log.Error ("InitVersion : ReadInternalVersionInfo Failed!");
			retVal = VersionInitErrorCode.DATA_BAD;
		}
		if (!ReadInternalConfigInfo ()) {
			Log.Error ("InitVersion : ReadInternalConfigInfo Failed!");
			retVal = VersionInitErrorCode.DATA_BAD;
		}

		return retVal;
	}

	static public bool IsNeedReleaseFile()
	{
		// Stores the on-disk local version in GlobeVar as a side effect.
		GlobeVar.localVersion = BDFileDef.ReadLocalVersionData ();
		VersionData oldVersion = BDFileDef.ReadBinVersionData ();
		bool preReleaseFailed = PatchFileUpdate.IsLastReleaseFileFailed ();

		bool fileNotFullRelease = false;

		// Compares against the bundled version set by ReadInternalVersionInfo, so InitConfig must
		// have run first.
		bool binVersionChanged = !GlobeVar.binaryVersion.Equal (oldVersion);
		if (fileNotFullRelease || preReleaseFailed || binVersionChanged) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Resources.Load takes paths without extensions, so the extension is stripped:
	/// "Config/Version.xml" loads "BinaryData/Config/Version".
	/// </summary>
	static public TextAsset ReadBinaryData(string path)
	{
		string ext = Path.GetExtension (path);
		if (ext.Length > 0)
			path = path.Substring (0, path.Length - ext.Length);
		string resPath = string.Format ("BinaryData/{0}", path);
		return Resources.Load (resPath) as TextAsset;
	}
}
