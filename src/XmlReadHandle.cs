/*
 * Parses XML text, bytes or files into SecurityElement trees with Mono's SecurityParser, and adds
 * extension helpers for reading attributes and children. Parse failures become null rather than
 * exceptions.
 */
using System;
using System.IO;
using System.Xml;
using Security = System.Security;
using SecurityElement = System.Security.SecurityElement;

static public class XmlReadHandle {
	static public SecurityElement ReadFile(string path)
	{
		// A missing file yields null, the same as a parse failure.
		if (File.Exists(path)) {
			string text = BaseHelper.TrimBom2Utf8(File.ReadAllBytes(path));
			return ReadString(text);
		}
		return null;
	}

	static public SecurityElement ReadString(string text) {
		SecurityElement doc = null;
		try {
			Mono.Xml.SecurityParser parser = new Mono.Xml.SecurityParser ();
			parser.LoadXml (text);
			doc = parser.ToXml ();
		} catch (Exception) {
			doc = null;
		}
		return doc;
	}

	static public SecurityElement ReadBytes (byte[] bytes)
	{
		return ReadString (BaseHelper.TrimBom2Utf8 (bytes));
	}

	static public string GetAttribute (this SecurityElement node, string name)
	{
		// Returns an empty string, never null, for a null node or a missing attribute, so callers
		// can store or parse the result without null checks.
		if (node == null)
			return string.Empty;

		string value = node.Attribute (name);
		if (value != null)
			return value;
		return string.Empty;
	}

	static public SecurityElement FindChildByName (this SecurityElement node, string name)
	{
		// Returns null when no child has that tag.
		return node.SearchForChildByTag (name);
	}

	static public System.Xml.XmlElement AddChildElement (this System.Xml.XmlElement parent, string name)
	{
		// The child must be created by the parent's owner document before it can be appended.
		System.Xml.XmlElement child = parent.OwnerDocument.CreateElement (name);
		parent.AppendChild (child);
		return child;
	}
}
