/*
 * Wraps protobuf-net serialization in static helpers that return null or default(T) instead of
 * throwing. Derived protocol classes also get one shared ten-slot parameter array.
 */
using game_server;

/// <summary>
/// 全局协议基类.
/// </summary>	
public class CmdBase
{
    /// <summary>
    /// 序列化协议.
    /// </summary>
    public static byte[] ProtoBufSerialize<T>(T data)
    {
        // The 1280-byte capacity only preallocates space; the stream grows for larger messages.
        System.IO.MemoryStream stream = new System.IO.MemoryStream(1280);
        try
        {
            ProtoBuf.Serializer.Serialize<T>(stream, data);		//二进制序列化
        }
        catch (System.Exception)
        {
            // Callers must check for null, because serializer failures are swallowed here.
            return null;
        }
        return stream.ToArray();
    }

    /// <summary>
    /// 反序列化协议.
    /// </summary>
    public static T ProtoBufDeserialize<T>(byte[] data)
    {
        // A null array throws here on data.Length, before the catch can return a default.
        return ProtoBufDeserialize<T>(data, data.Length);
    }

    public static T ProtoBufDeserialize<T>(byte[] data, int len)
    {
        // The stream is built outside the try, so a len larger than data.Length throws instead of
        // returning default(T). Only the first len bytes are read.
        System.IO.MemoryStream newStream = new System.IO.MemoryStream(data, 0, len);
        try
        {
            return ProtoBuf.Serializer.Deserialize<T>(newStream);
        }
        catch (System.Exception)
        {
            return default(T);
        }
    }

    protected static object[] eventParams = new object[10];
}
