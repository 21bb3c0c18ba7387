// Stand-in for Unity's WWWForm (UnityEngine) and multipart form section interface (UnityEngine.Networking): bodies built as multipart/form-data.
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
            sections.Add(new NetFormSection(fieldName, Encoding.UTF8.GetBytes(value ?? ""), null, "text/plain; charset=utf-8"));
        }

        // Unity names the file after the field ("file.dat" when the field has no name).
        public void AddBinaryData(string fieldName, byte[] contents)
        {
            string fileName = string.IsNullOrEmpty(fieldName) ? "file.dat" : fieldName + ".dat";
            sections.Add(new NetFormSection(fieldName, contents ?? new byte[0], fileName, "application/octet-stream"));
        }

        /// <summary>
        /// This stub always sends multipart/form-data with its own boundary, while Unity's WWWForm
        /// sends application/x-www-form-urlencoded fields when no binary data has been added and
        /// switches to multipart only once AddBinaryData is used.
        /// </summary>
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

    // A WWWForm field (it may be empty).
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
