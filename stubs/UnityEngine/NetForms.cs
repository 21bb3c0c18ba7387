// Stand-in for Unity's WWWForm (UnityEngine) and multipart form sections (UnityEngine.Networking): bodies built as multipart/form-data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<IMultipartFormSection> sections = new List<IMultipartFormSection>();
        readonly string boundary = NetMultipart.NewBoundary();

        public void AddField(string fieldName, string value)
        {
            AddField(fieldName, value, Encoding.UTF8);
        }

        public void AddField(string fieldName, string value, Encoding e)
        {
            sections.Add(new NetFormSection(fieldName, (e ?? Encoding.UTF8).GetBytes(value ?? ""), null, "text/plain; charset=utf-8"));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }

        public void AddBinaryData(string fieldName, byte[] contents)
        {
            AddBinaryData(fieldName, contents, null, null);
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName)
        {
            AddBinaryData(fieldName, contents, fileName, null);
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            // Unity names an unnamed file after the field ("file.dat" when both are missing).
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = string.IsNullOrEmpty(fieldName) ? "file.dat" : fieldName + ".dat";
            }
            sections.Add(new NetFormSection(fieldName, contents ?? new byte[0], fileName, mimeType ?? "application/octet-stream"));
        }

        public Dictionary<string, string> headers
        {
            get
            {
                var h = new Dictionary<string, string>();
                h["Content-Type"] = "multipart/form-data; boundary=" + boundary;
                return h;
            }
        }

        public byte[] data { get { return NetMultipart.Build(sections, boundary); } }
    }
}

namespace UnityEngine.Networking
{
    public interface IMultipartFormSection
    {
        string sectionName { get; }
        byte[] sectionData { get; }
        string fileName { get; }
        string contentType { get; }
    }

    public class MultipartFormDataSection : IMultipartFormSection
    {
        readonly string name;
        readonly byte[] bytes;
        readonly string type;

        public MultipartFormDataSection(string name, byte[] data, string contentType)
        {
            if (data == null || data.Length == 0)
            {
                throw new ArgumentException("Cannot create a multipart form data section without providing any data.");
            }
            this.name = name;
            bytes = data;
            type = contentType;
        }

        public MultipartFormDataSection(string name, byte[] data) : this(name, data, null) { }
        public MultipartFormDataSection(byte[] data) : this(null, data) { }
        public MultipartFormDataSection(string name, string data, Encoding encoding, string contentType)
            : this(name, (encoding ?? Encoding.UTF8).GetBytes(data ?? ""), contentType) { }
        public MultipartFormDataSection(string name, string data, string contentType) : this(name, data, Encoding.UTF8, contentType) { }
        public MultipartFormDataSection(string name, string data) : this(name, data, "text/plain; encoding=utf-8") { }
        public MultipartFormDataSection(string data) : this(null, data) { }

        public string sectionName { get { return name; } }
        public byte[] sectionData { get { return bytes; } }
        public string fileName { get { return null; } }
        public string contentType { get { return type; } }
    }

    public class MultipartFormFileSection : IMultipartFormSection
    {
        readonly string name;
        readonly byte[] bytes;
        readonly string file;
        readonly string type;

        public MultipartFormFileSection(string name, byte[] data, string fileName, string contentType)
        {
            if (data == null || data.Length == 0)
            {
                throw new ArgumentException("Cannot create a multipart form file section without providing any data.");
            }
            this.name = string.IsNullOrEmpty(name) ? "file" : name;
            bytes = data;
            file = string.IsNullOrEmpty(fileName) ? "file.dat" : fileName;
            type = string.IsNullOrEmpty(contentType) ? "application/octet-stream" : contentType;
        }

        public MultipartFormFileSection(byte[] data) : this(null, data, null, null) { }
        public MultipartFormFileSection(string fileName, byte[] data) : this(null, data, fileName, null) { }
        public MultipartFormFileSection(string name, string data, Encoding dataEncoding, string fileName)
            : this(name, (dataEncoding ?? Encoding.UTF8).GetBytes(data ?? ""), fileName, "text/plain; charset=" + (dataEncoding ?? Encoding.UTF8).WebName) { }
        public MultipartFormFileSection(string data, Encoding dataEncoding, string fileName) : this(null, data, dataEncoding, fileName) { }
        public MultipartFormFileSection(string data, string fileName) : this(data, null, fileName) { }

        public string sectionName { get { return name; } }
        public byte[] sectionData { get { return bytes; } }
        public string fileName { get { return file; } }
        public string contentType { get { return type; } }
    }

    // A WWWForm field: unlike the public sections it may be empty.
    internal sealed class NetFormSection : IMultipartFormSection
    {
        public NetFormSection(string name, byte[] data, string file, string type)
        {
            sectionName = name;
            sectionData = data;
            fileName = file;
            contentType = type;
        }

        public string sectionName { get; private set; }
        public byte[] sectionData { get; private set; }
        public string fileName { get; private set; }
        public string contentType { get; private set; }
    }

    internal static class NetMultipart
    {
        public static string NewBoundary()
        {
            return "----UnityStandIn" + Guid.NewGuid().ToString("N");
        }

        public static byte[] Build(IEnumerable<IMultipartFormSection> sections, string boundary)
        {
            var ms = new MemoryStream();
            foreach (IMultipartFormSection s in sections)
            {
                var head = new StringBuilder();
                head.Append("--").Append(boundary).Append("\r\n");
                head.Append("Content-Disposition: form-data");
                if (!string.IsNullOrEmpty(s.sectionName))
                {
                    head.Append("; name=\"").Append(s.sectionName).Append('"');
                }
                if (!string.IsNullOrEmpty(s.fileName))
                {
                    head.Append("; filename=\"").Append(s.fileName).Append('"');
                }
                head.Append("\r\n");
                if (!string.IsNullOrEmpty(s.contentType))
                {
                    head.Append("Content-Type: ").Append(s.contentType).Append("\r\n");
                }
                head.Append("\r\n");
                Write(ms, head.ToString());
                byte[] payload = s.sectionData ?? new byte[0];
                ms.Write(payload, 0, payload.Length);
                Write(ms, "\r\n");
            }
            Write(ms, "--" + boundary + "--\r\n");
            return ms.ToArray();
        }

        static void Write(Stream s, string text)
        {
            byte[] b = Encoding.UTF8.GetBytes(text);
            s.Write(b, 0, b.Length);
        }
    }
}
