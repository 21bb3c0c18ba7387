/*
 * Routes reads to loaded packages by the first path segment, so a name like "ui/main.txt" goes to
 * the package keyed "ui". LoadAllPackage clears the table first. It then opens every stream-type
 * file listed by BDFileDef from the document directory and keys each by its file name without
 * extension. ReadText and ReadBytes return an empty string or null when no package matches, so
 * reads must follow loading.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class VFSManager : Singleton<VFSManager>
{
	private Dictionary<string,VFSPackage> packages = new Dictionary<string,VFSPackage>();

	public string GetRootPackageName(string filename)
	{
		// A name with no slash has no package, and neither does one with only a leading slash:
		// both "a.txt" and "/a" give an empty string.
		int index = filename.IndexOf('/');
		if (index == -1)
			return string.Empty;
		return filename.Substring (0, index);
	}

	public string ReadText(string filename)
	{
		string packageName = GetRootPackageName (filename);
		if (packageName.Length == 0)
			return string.Empty;
		VFSPackage package;
		if (!packages.TryGetValue (packageName, out package))
			return string.Empty;
		// The full name, prefix included, is looked up inside the package.
		return package.ReadText(filename);
	}

	public byte[] ReadBytes(string filename)
	{
		string packageName = GetRootPackageName (filename);
		if (packageName.Length == 0) {
			Debug.LogWarning( string.Format( "Read Fail, packageName={0}", packageName ) );
			return null;
		}
		VFSPackage package;
		if (!packages.TryGetValue (packageName, out package)) {
			Debug.LogWarning( string.Format( "Read Fail, can't found package: {0}", packageName ) );
			return null;
		}
		return package.ReadBytes(filename);
	}

	#region public api:
	/// <summary>
	/// Returns false without adding anything when the file is missing or fails to parse. A second
	/// package with the same base name makes Dictionary.Add throw.
	/// </summary>
	private bool LoadPackage(string path, string filename, bool fullReadStream)
	{
		string vfsFilePath = Path.Combine (path, filename);
		if (!File.Exists (vfsFilePath)) {
			Debug.LogError( string.Format( "VFSManager, file not exists: {0}", vfsFilePath ) );
			return false;
		}
		string packageName = Path.GetFileNameWithoutExtension (filename);
		VFSPackage newPackage = new VFSPackage ();
		if (!newPackage.Load (vfsFilePath, fullReadStream))
			return false;
		packages.Add (packageName, newPackage);
		Debug.Log (string.Format ("VFSManager LoadPackage file: pathname = {0} packageName = {1}", vfsFilePath , packageName));
		return true;
	}

	public void LoadAllPackage()
	{
		UnloadAllPackage ();
		BDFileInfo[] vfsFiles = BDFileDef.GetFilesByType (BDFileInfo.TYPE_STREAM);
		Debug.Log ("LoadAllPackage =================================== file count = " + vfsFiles.Length);
		for (int i = 0; i < vfsFiles.Length; ++i) {
			// LoadPackage's result is ignored, so a failed package is only logged and the loop
			// goes on.
			LoadPackage (DirDefine.DOCUMENT_DIR, vfsFiles [i].documentPathname , vfsFiles[i].fullReadStream);
		}
	}

	public bool UnloadPackage(string packageName)
	{
		VFSPackage package;
		if (packages.TryGetValue (packageName, out package)) {
			package.Unload ();
			packages.Remove (packageName);
			return true;
		}
		return false;
	}

	public void UnloadAllPackage()
	{
		// Each package is unloaded before the table is cleared, since changing the dictionary
		// during the foreach would throw.
		foreach (KeyValuePair<string, VFSPackage> item in packages) {
			item.Value.Unload();
		}
		packages.Clear ();
	}
	#endregion
}
