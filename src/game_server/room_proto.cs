#pragma warning disable CS1591, CS0612
// Room and game-session messages: room players, round results, scores, the spy's kill choice,
// server pings and leaving the room. Same layout as auto_generics.cs; fields are numbered 1..n in
// order.
namespace game_server
{
  /// <summary>
  /// One player of a room, as the room notices list them: the slot, and the string id the gift
  /// messages use.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"room_player_info")]
  public class room_player_info : global::ProtoBuf.IExtensible
  {
    private int _slot_id;
    private string _player_id;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"slot_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int slot_id
    {
      get { return _slot_id; }
      set { _slot_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Outcome of one round, listed in order by the room and game-over notices.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"game_round_result")]
  public class game_round_result : global::ProtoBuf.IExtensible
  {
    private int _round_count;
    private int _winner_camp;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"round_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int round_count
    {
      get { return _round_count; }
      set { _round_count = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"winner_camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int winner_camp
    {
      get { return _winner_camp; }
      set { _winner_camp = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// One player's score in resistance_game_over_notice, before its score_times applies.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"resistance_player_score")]
  public class resistance_player_score : global::ProtoBuf.IExtensible
  {
    private int _slot_id;
    private int _score;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"slot_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int slot_id
    {
      get { return _slot_id; }
      set { _slot_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// One spy's kill vote: the voter's slot and the slot it chose.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"intel_spy_kill_chosen_notice")]
  public class intel_spy_kill_chosen_notice : global::ProtoBuf.IExtensible
  {
    private int _slot_id;
    private int _chosen_slot;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"slot_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int slot_id
    {
      get { return _slot_id; }
      set { _slot_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"chosen_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int chosen_slot
    {
      get { return _chosen_slot; }
      set { _chosen_slot = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Ping sent every few seconds; the server answers with the same ping_id.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"game_server_ping_req")]
  public class game_server_ping_req : global::ProtoBuf.IExtensible
  {
    private int _ping_id;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ping_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ping_id
    {
      get { return _ping_id; }
      set { _ping_id = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Answer to game_server_ping_req: the ping_id it answers and the server's clock in
  /// milliseconds since 1970.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"game_server_ping_rsp")]
  public class game_server_ping_rsp : global::ProtoBuf.IExtensible
  {
    private int _ping_id;
    private long _server_time;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ping_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ping_id
    {
      get { return _ping_id; }
      set { _ping_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"server_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long server_time
    {
      get { return _server_time; }
      set { _server_time = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Has no fields: sending it is the whole request to leave the room.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"exit_room_req")]
  public class exit_room_req : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
