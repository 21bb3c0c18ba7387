// Stand-in for Unity's Texture and Texture2D (UnityEngine): size plus the encoded image bytes; no pixel decoding.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Texture : Object
    {
        protected int texWidth;
        protected int texHeight;

        protected Texture()
        {
        }

        public virtual int width { get { return texWidth; } }
    }

    public class Texture2D : Texture
    {
        // The image file the texture was loaded from (PNG/JPG bytes), or null for a blank texture.
        byte[] encoded;

        // For the engine's asset loader (it then calls LoadImage with the file's bytes).
        Texture2D()
            : this(2, 2)
        {
        }

        public Texture2D(int width, int height)
        {
            texWidth = width;
            texHeight = height;
        }

        // Keeps the bytes; the size comes from the PNG or JPEG header, else stays as created.
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return false;
            }
            encoded = (byte[])data.Clone();
            int w;
            int h;
            if (ReadPngSize(data, out w, out h) || ReadJpegSize(data, out w, out h))
            {
                texWidth = w;
                texHeight = h;
                return true;
            }
            return false;
        }

        public byte[] EncodeToPNG()
        {
            // After LoadImage this returns the loaded file's bytes unchanged, even JPEG bytes,
            // while Unity encodes the texture's pixels as PNG.
            return encoded != null ? (byte[])encoded.Clone() : BlankPng(Math.Max(1, texWidth), Math.Max(1, texHeight));
        }

        public byte[] EncodeToJPG()
        {
            // This gives the same bytes as EncodeToPNG rather than JPEG data as in Unity.
            return EncodeToPNG();
        }

        static bool ReadPngSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d.Length < 24 || d[0] != 0x89 || d[1] != 'P' || d[2] != 'N' || d[3] != 'G')
            {
                return false;
            }
            w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
            h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
            return w > 0 && h > 0;
        }

        static bool ReadJpegSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8)
            {
                return false;
            }
            int i = 2;
            while (i + 9 < d.Length)
            {
                if (d[i] != 0xFF)
                {
                    i++;
                    continue;
                }
                byte marker = d[i + 1];
                int len = (d[i + 2] << 8) | d[i + 3];
                // SOF0..SOF15 except DHT (C4), JPG (C8) and DAC (CC) carry the frame size.
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    h = (d[i + 5] << 8) | d[i + 6];
                    w = (d[i + 7] << 8) | d[i + 8];
                    return w > 0 && h > 0;
                }
                i += 2 + len;
            }
            return false;
        }

        // A white RGBA PNG of the texture's size, for textures made in code.
        static byte[] BlankPng(int w, int h)
        {
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
            {
                var row = new byte[1 + w * 4];
                for (int i = 1; i < row.Length; i++)
                {
                    row[i] = 0xFF;
                }
                for (int y = 0; y < h; y++)
                {
                    z.Write(row, 0, row.Length);
                }
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            var ihdr = new byte[13];
            PutInt(ihdr, 0, w);
            PutInt(ihdr, 4, h);
            ihdr[8] = 8;  // bit depth
            ihdr[9] = 6;  // RGBA
            WriteChunk(png, "IHDR", ihdr);
            WriteChunk(png, "IDAT", raw.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void PutInt(byte[] b, int at, int v)
        {
            b[at] = (byte)(v >> 24);
            b[at + 1] = (byte)(v >> 16);
            b[at + 2] = (byte)(v >> 8);
            b[at + 3] = (byte)v;
        }

        static void WriteChunk(Stream s, string type, byte[] payload)
        {
            var head = new byte[8];
            PutInt(head, 0, payload.Length);
            for (int i = 0; i < 4; i++)
            {
                head[4 + i] = (byte)type[i];
            }
            s.Write(head, 0, 8);
            s.Write(payload, 0, payload.Length);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8; i++)
            {
                crc = Crc(crc, head[i]);
            }
            foreach (byte b in payload)
            {
                crc = Crc(crc, b);
            }
            var tail = new byte[4];
            PutInt(tail, 0, (int)(crc ^ 0xFFFFFFFF));
            s.Write(tail, 0, 4);
        }

        static uint Crc(uint crc, byte b)
        {
            crc ^= b;
            for (int k = 0; k < 8; k++)
            {
                crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            return crc;
        }
    }
}
