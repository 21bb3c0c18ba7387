/*
 * Reads a package file of named entries and serves each entry's bytes by name, ignoring case. Load
 * parses the file and either records each entry's offset and size, reopening the file on every
 * read, or reads and decodes all entry data into memory at once. The encrypt flag from the file
 * header controls XOR decoding of both names and data. Unload empties the tables but keeps the
 * path and mode.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Position and length of one entry's data in the package file, in bytes from the start.
/// </summary>
public struct VFSFileEntryNode
{
	public int offset;
	public int size;

	public VFSFileEntryNode(int offset, int size)
	{
		this.offset = offset;
		this.size = size;
	}
}

public class VFSPackage
{
	/// <summary>
	/// Set by Load; it selects which of the two tables below is filled and read.
	/// </summary>
	private bool isFullDataMode = false;
	private string filePath;
	private int encrypt;
	/// <summary>
	/// Both tables are keyed by lower-cased entry names.
	/// </summary>
	private Dictionary<string,VFSFileEntryNode> fileEntryNodes = new Dictionary<string,VFSFileEntryNode>();
	private Dictionary<string,byte[]> fullDataNodes = new Dictionary<string, byte[]>();

	//EDITOR端full模式把所有内容都解压出内容
	public void EditorUnpackToDirectory(string dir)
	{
		// In offset mode each entry is re-read and decoded through ReadBytes; in full mode the
		// stored decoded bytes are written straight out. Output names are lower-case either way.
		if (!isFullDataMode) {
			foreach (var item in fileEntryNodes) {
				string filename = item.Key;
				string outPath = Path.Combine (dir, filename);
				BaseHelper.MakDirValid (Path.GetDirectoryName (outPath));
				byte[] buff = ReadBytes (filename);
				File.WriteAllBytes (outPath, buff);
			}
		} else {
			foreach (var item in fullDataNodes) {
				string filename = item.Key;
				string outPath = Path.Combine (dir, filename);
				BaseHelper.MakDirValid (Path.GetDirectoryName (outPath));
				File.WriteAllBytes (outPath, item.Value);
			}
		}
	}

	public string ReadText(string filename)
	{
		byte[] buff = ReadBytes (filename);
		if (buff != null)
			return System.Text.Encoding.UTF8.GetString (buff);
		return string.Empty;
	}

	public byte[] ReadBytes(string filename)
	{
		if (!isFullDataMode) {
			VFSFileEntryNode node = default(VFSFileEntryNode);
			// Lookups lower-case the name, so "UI/Main.txt" and "ui/main.txt" find the same entry.
			if (fileEntryNodes.TryGetValue (filename.ToLower (), out node)) {
				
				FileStream f = null;
				try {
					// The file is opened for each read and closed afterwards, so no handle is held
					// between calls.
					f = File.OpenRead (filePath);
				} catch (Exception e) {
					Debug.LogError (string.Format("VFSManager, load package fail: {0}, info={1}", filePath, e.ToString ()));
					return null;
				}
				if (f == null)
				{
					Debug.LogError (string.Format("VFSManager, load package fail: {0}", filePath));
					return null;
				}

				byte[] buff = new byte[node.size];
				f.Seek(node.offset, SeekOrigin.Begin);
				f.Read(buff, 0, node.size);
				f.Close();
				VfsHelper.XorBuff(ref buff, encrypt);
				return buff;
			}
		} else {
			byte[] result;
			if (fullDataNodes.TryGetValue (filename.ToLower(), out result)) {
				// Returns the stored array itself, so a caller who changes it changes later reads
				// too.
				return result;
			}
		}
		// Reached when the name is missing from the table the current mode uses.
		Debug.LogWarning (string.Format ("VFSPackage ReadBytes fail, filename={0}", filename));
		return null;
	}

	public bool Load(string pathname, bool fullReadMode)
	{
		filePath = pathname;
		isFullDataMode = fullReadMode;
		FileStream f = null;
		try {
			f = File.OpenRead(pathname);
		} catch (Exception e) {
			Log.Error ("VFSManager, load package fail: {0}, info={1}", pathname, e.ToString ());
			return false;
		}
		if (f == null)
		{
			Debug.LogError (string.Format("VFSManager, load package fail: {0}", pathname));
			return false;
		}
		BinaryReader br = new BinaryReader(f);
		// Layout: an int header size, an int encrypt flag, an int entry count, then for each entry
		// an int name length, the name bytes, an int data size and the data; BinaryReader reads
		// the ints little-endian.
		int headerSize = br.ReadInt32();
		encrypt = br.ReadInt32();
		int entryCount = br.ReadInt32();
		for (int i = 0; i < entryCount; ++i)
		{
			//读取名字
			int len = br.ReadInt32();
			byte[] nameBytes = br.ReadBytes(len);
			string name = VfsHelper.BuffToString (nameBytes, encrypt);

			//读取内容
			int size = br.ReadInt32 ();
			if (!isFullDataMode) {
				//偏移内容方式读取
				int offset = (int)f.Position;
				f.Seek (size, SeekOrigin.Current);
				VFSFileEntryNode node = new VFSFileEntryNode (offset, size);
				// Names are lower-cased before Add, so two entries that differ only in case make
				// it throw.
				fileEntryNodes.Add (name.ToLower (), node);
			} else {
				byte[] data = br.ReadBytes (size);
				VfsHelper.XorBuff (ref data, encrypt);
				fullDataNodes.Add (name.ToLower (), data);
			}
		}
		br.Close ();
		f.Close();
		return true;
	}

	public void Unload()
	{
		fileEntryNodes.Clear ();
		fullDataNodes.Clear ();
	}
}
