/*
 * Serializes a ping response with CmdBase and reads it back with the same id and server time, then
 * checks how failures come out: null for a reference type and the default value for a value type.
 */
using game_server;
using Xunit;

public class CmdBaseTests
{
    [Fact]
    public void MessageRoundTripsAndFailuresGiveNullOrDefault()
    {
        game_server_ping_rsp rsp = new game_server_ping_rsp();
        rsp.ping_id = 42;
        rsp.server_time = 1700000000123L;
        byte[] buff = CmdBase.ProtoBufSerialize(rsp);
        game_server_ping_rsp back = CmdBase.ProtoBufDeserialize<game_server_ping_rsp>(buff);
        Assert.Equal(42, back.ping_id);
        Assert.Equal(1700000000123L, back.server_time);

        // An exit request with no fields set serializes to zero bytes, while a plain object that
        // is not a message type gives null instead of throwing.
        Assert.Empty(CmdBase.ProtoBufSerialize(new exit_room_req()));
        Assert.Null(CmdBase.ProtoBufSerialize(new object()));
        byte[] broken = new byte[] { 0x08 };
        // A one-byte, truncated message cannot be read, so the result is null for the message
        // class and 0 for int.
        Assert.Null(CmdBase.ProtoBufDeserialize<game_server_ping_rsp>(broken));
        Assert.Equal(0, CmdBase.ProtoBufDeserialize<int>(broken));
    }
}
