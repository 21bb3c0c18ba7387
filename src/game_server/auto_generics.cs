#pragma warning disable CS1591, CS0612
namespace game_server
{
  /// <summary>
  /// Eight required members, tags 1 to 8. IsRequired = true makes protobuf-net write a value even
  /// when it equals the default, so roomId = 0 still costs two bytes: key 0x10, i.e. (2 &lt;&lt; 3)
  /// | 0, then 0x00. The Name text feeds schema output only and never reaches the binary.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"send_gift")]
  public class send_gift : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A string is written as length-delimited UTF-8 under wire type 2. For tag 1 that gives key
    /// byte 0x0A, then the byte length, then the bytes.
    /// </summary>
    private string _uuid;
    /// <summary>
    /// TwosComplement writes a plain varint. Worked value: roomId = 300 becomes 0x10 0xAC 0x02. A
    /// negative value such as -1 is sign-extended to 64 bits and takes ten bytes, because ZigZag is
    /// not selected. Switching the format would change the bytes every existing reader expects.
    /// </summary>
    private int _roomId;
    private string _playerId;
    private string _targetId;
    private int _propId;
    private int _propNum;
    private int _time;
    /// <summary>
    /// Typed as int, not bool, so any integer passes through unchanged. A value of 2 arrives as 2.
    /// </summary>
    private int _isAnonymous;
    /// <summary>
    /// Stays null until the serializer meets an unknown tag or a caller asks for the store with
    /// createIfMissing set. It then keeps those raw fields so that writing the object out again
    /// re-emits them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// The tag number is this field's identity. Renaming the property is invisible to peers, but
    /// renumbering it makes old and new sides misread each other's bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uuid
    {
      get { return _uuid; }
      set { _uuid = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"targetId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string targetId
    {
      get { return _targetId; }
      set { _targetId = value; }
    }
  
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"propId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int propId
    {
      get { return _propId; }
      set { _propId = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"propNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int propNum
    {
      get { return _propNum; }
      set { _propNum = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"isAnonymous", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isAnonymous
    {
      get { return _isAnonymous; }
      set { _isAnonymous = value; }
    }

    /// <summary>
    /// Passes the field by ref to Extensible.GetExtensionObject. That helper creates and stores a
    /// new extension object only when createIfMissing is true, and otherwise returns whatever the
    /// field holds, null included. The same member shape repeats in each class below.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Shares names with send_gift but not numbering: playerId is tag 1 here and tag 3 there. It has
  /// no uuid, roomId or isAnonymous, and adds playerName at tag 6. Send_gift bytes decoded as this
  /// type would put uuid into playerId and roomId into targetId's slot with a wire-type mismatch.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"gift_boardcast")]
  public class gift_boardcast : global::ProtoBuf.IExtensible
  {
    private string _playerId;
    private string _targetId;
    private int _propId;
    private int _propNum;
    private int _time;
    /// <summary>
    /// Required like the rest, so the serializer writes it on every send. An empty string costs two
    /// bytes (key 0x32, length 0x00).
    /// </summary>
    private string _playerName;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"targetId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string targetId
    {
      get { return _targetId; }
      set { _targetId = value; }
    }
  
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"propId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int propId
    {
      get { return _propId; }
      set { _propId = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"propNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int propNum
    {
      get { return _propNum; }
      set { _propNum = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Mixes two repeated string lists (tags 1 and 4) with required scalars. Nothing in this class
  /// ties the lengths of uuidList and targetIdList together. A reader gets each list in the order
  /// its items were written.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"send_multi_gift")]
  public class send_multi_gift : global::ProtoBuf.IExtensible
  {
    private int _roomId;
    private string _playerId;
    private int _propId;
    private int _propNum;
    private int _time;
    private int _isAnonymous;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The list is created inline and is readonly, so callers fill it with Add and it is never
    /// null. On decode the serializer adds items into this same instance. Merging bytes into an
    /// object that already holds items appends rather than replaces, so reuse needs a Clear first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _uuidList = new global::System.Collections.Generic.List<string>();
    /// <summary>
    /// Repeated members carry no IsRequired. Each element is its own tag-1 record, so three uuids
    /// cost three key bytes and an empty list writes nothing at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"uuidList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> uuidList
    {
      get { return _uuidList; }
    }
  
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }

    /// <summary>
    /// Declaration order has no effect on the bytes. protobuf-net writes members in ascending tag
    /// order, so this list (tag 4) follows playerId (tag 3).
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _targetIdList = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(4, Name=@"targetIdList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> targetIdList
    {
      get { return _targetIdList; }
    }
  
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"propId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int propId
    {
      get { return _propId; }
      set { _propId = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"propNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int propNum
    {
      get { return _propNum; }
      set { _propNum = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"isAnonymous", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isAnonymous
    {
      get { return _isAnonymous; }
      set { _isAnonymous = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// The target list is tag 2 here versus tag 4 in send_multi_gift, and roomId, uuidList and
  /// isAnonymous are absent. The two message types are not interchangeable on the wire.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"multi_gift_boardcast")]
  public class multi_gift_boardcast : global::ProtoBuf.IExtensible
  {
    private string _playerId;
    private int _propId;
    private int _propNum;
    private int _time;
    private string _playerName;
    private readonly global::System.Collections.Generic.List<string> _targetIdList = new global::System.Collections.Generic.List<string>();
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }

    /// <summary>
    /// Getter-only like the other lists. An empty targetIdList emits no bytes, and a reader then
    /// sees an empty list rather than null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"targetIdList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> targetIdList
    {
      get { return _targetIdList; }
    }

  
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"propId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int propId
    {
      get { return _propId; }
      set { _propId = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"propNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int propNum
    {
      get { return _propNum; }
      set { _propNum = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Carries nine required scalars plus two repeated nested messages. Each room_player_info and
  /// game_round_result item is written as a length-delimited sub-message under tag 3 or 4, so its
  /// byte length must be known before its bytes are emitted.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"resistance_room_info_notice")]
  public class resistance_room_info_notice : global::ProtoBuf.IExtensible
  {
    private int _room_id;
    private int _master_slot;
    private int _game_phase;
    private int _round_count;
    /// <summary>
    /// A bool with Default format is a varint 0 or 1. Being required, false is still sent as key
    /// 0x38 then 0x00.
    /// </summary>
    private bool _in_gaming;
    private int _configId;
    private int _waiting_sec;
    private int _start_tick;
    private bool _can_start_state;
    /// <summary>
    /// Same append-on-merge list rules as above. The elements are whole nested objects, so a decode
    /// creates a new room_player_info instance for each record it reads.
    /// </summary>
    private readonly global::System.Collections.Generic.List<room_player_info> _player_info = new global::System.Collections.Generic.List<room_player_info>();
    private readonly global::System.Collections.Generic.List<game_round_result> _round_results = new global::System.Collections.Generic.List<game_round_result>();
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int room_id
    {
      get { return _room_id; }
      set { _room_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"master_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int master_slot
    {
      get { return _master_slot; }
      set { _master_slot = value; }
    }

    [global::ProtoBuf.ProtoMember(3, Name=@"player_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<room_player_info> player_info
    {
      get { return _player_info; }
    }
    /// <summary>
    /// Tags 3 and 4 precede game_phase (5) on the wire even though game_phase is declared earlier.
    /// The serializer orders output by tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"round_results", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<game_round_result> round_results
    {
      get { return _round_results; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"game_phase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int game_phase
    {
      get { return _game_phase; }
      set { _game_phase = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"round_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int round_count
    {
      get { return _round_count; }
      set { _round_count = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"in_gaming", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool in_gaming
    {
      get { return _in_gaming; }
      set { _in_gaming = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"configId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int configId
    {
      get { return _configId; }
      set { _configId = value; }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"waiting_sec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int waiting_sec
    {
      get { return _waiting_sec; }
      set { _waiting_sec = value; }
    }

    /// <summary>
    /// Stored as a 32-bit int, so the range is -2^31 to 2^31 - 1. A value of 1,000,000 lies between
    /// 2^14 and 2^21 and therefore encodes as a 3-byte varint after its key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"start_tick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int start_tick
    {
      get { return _start_tick; }
      set { _start_tick = value; }
    }

    /// <summary>
    /// Tag 11 is a bool here, while tag 11 of intel_room_info_notice is the int current_day. Both
    /// are varints, so cross-decoding would not fail; it would just yield the wrong meaning.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"can_start_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool can_start_state
    {
      get { return _can_start_state; }
      set { _can_start_state = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Covers the same room ideas as resistance_room_info_notice but numbers them differently:
  /// game_phase is tag 4 here and 5 there. It also lacks configId, round_results and
  /// can_start_state, so a decoder must pick the class that matches what the sender wrote.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"detective_room_info_notice")]
  public class detective_room_info_notice : global::ProtoBuf.IExtensible
  {
    private int _room_id;
    private int _master_slot;
    private int _game_phase;
    private int _round_count;
    private bool _in_gaming;
    private int _waiting_sec;
    private int _start_tick;
    /// <summary>
    /// Player list at tag 3. Its items use the same room_player_info contract as the other room
    /// notices, so one player object can be placed into any of them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<room_player_info> _player_info = new global::System.Collections.Generic.List<room_player_info>();
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int room_id
    {
      get { return _room_id; }
      set { _room_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"master_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int master_slot
    {
      get { return _master_slot; }
      set { _master_slot = value; }
    }

    [global::ProtoBuf.ProtoMember(3, Name=@"player_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<room_player_info> player_info
    {
      get { return _player_info; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"game_phase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int game_phase
    {
      get { return _game_phase; }
      set { _game_phase = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"round_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int round_count
    {
      get { return _round_count; }
      set { _round_count = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"in_gaming", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool in_gaming
    {
      get { return _in_gaming; }
      set { _in_gaming = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"waiting_sec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int waiting_sec
    {
      get { return _waiting_sec; }
      set { _waiting_sec = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"start_tick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int start_tick
    {
      get { return _start_tick; }
      set { _start_tick = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Tags 1 to 10 line up member for member with resistance_room_info_notice. Tags 11 to 15 add
  /// day, daytime, message count, remaining time and a repeated vote list.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"intel_room_info_notice")]
  public class intel_room_info_notice : global::ProtoBuf.IExtensible
  {
    private int _room_id;
    private int _master_slot;
    private int _game_phase;
    private int _round_count;
    private bool _in_gaming;
    private int _configId;
    private int _waiting_sec;
    private int _start_tick;
    private readonly global::System.Collections.Generic.List<room_player_info> _player_info = new global::System.Collections.Generic.List<room_player_info>();
    private readonly global::System.Collections.Generic.List<game_round_result> _round_results = new global::System.Collections.Generic.List<game_round_result>();
    private int _current_day;
    /// <summary>
    /// Kept as an int, not a bool, so the serializer passes any value through; nothing here limits
    /// it to 0 and 1.
    /// </summary>
    private int _is_daytime;
    private int _message_count;
    private int _remain_time;
    /// <summary>
    /// Holds nested intel_spy_kill_chosen_notice records. Each one becomes a tag-15 sub-message,
    /// and an empty list sends nothing for this field.
    /// </summary>
    private readonly global::System.Collections.Generic.List<intel_spy_kill_chosen_notice> _spy_kill_vote_info = new global::System.Collections.Generic.List<intel_spy_kill_chosen_notice>();

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int room_id
    {
      get { return _room_id; }
      set { _room_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"master_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int master_slot
    {
      get { return _master_slot; }
      set { _master_slot = value; }
    }

    [global::ProtoBuf.ProtoMember(3, Name=@"player_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<room_player_info> player_info
    {
      get { return _player_info; }
    }
    [global::ProtoBuf.ProtoMember(4, Name=@"round_results", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<game_round_result> round_results
    {
      get { return _round_results; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"game_phase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int game_phase
    {
      get { return _game_phase; }
      set { _game_phase = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"round_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int round_count
    {
      get { return _round_count; }
      set { _round_count = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"in_gaming", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool in_gaming
    {
      get { return _in_gaming; }
      set { _in_gaming = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"configId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int configId
    {
      get { return _configId; }
      set { _configId = value; }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"waiting_sec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int waiting_sec
    {
      get { return _waiting_sec; }
      set { _waiting_sec = value; }
    }

    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"start_tick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int start_tick
    {
      get { return _start_tick; }
      set { _start_tick = value; }
    }

    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"current_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int current_day
    {
      get { return _current_day; }
      set { _current_day = value; }
    }

    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"is_daytime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int is_daytime
    {
      get { return _is_daytime; }
      set { _is_daytime = value; }
    }

    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"message_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int message_count
    {
      get { return _message_count; }
      set { _message_count = value; }
    }

    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"remain_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int remain_time
    {
      get { return _remain_time; }
      set { _remain_time = value; }
    }

    /// <summary>
    /// Tag 15 is the highest tag whose key still fits in one byte: (15 &lt;&lt; 3) | 2 = 122 for a
    /// sub-message. A member numbered 16 or above would need two key bytes per element.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, Name=@"spy_kill_vote_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<intel_spy_kill_chosen_notice> spy_kill_vote_info
    {
      get { return _spy_kill_vote_info; }
    }
    /// <summary>
    /// Declared after the members, which has no effect. The serializer looks only at attributes,
    /// not field order.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A single required bool. True encodes as 0x08 0x01, and false as 0x08 0x00 because IsRequired
  /// forces it out.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"prepare_req")]
  public class prepare_req : global::ProtoBuf.IExtensible
  {
    private bool _prepared;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"prepared", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool prepared
    {
      get { return _prepared; }
      set { _prepared = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Has no members, so its serialized form is zero bytes unless unknown fields were kept in the
  /// extension slot and are written back out.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"game_start_req")]
  public class game_start_req : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"prepare_info_notice")]
  public class prepare_info_notice : global::ProtoBuf.IExtensible
  {
    private bool _can_start_state;
    private readonly global::System.Collections.Generic.List<int> _prepared_player = new global::System.Collections.Generic.List<int>();
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"can_start_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool can_start_state
    {
      get { return _can_start_state; }
      set { _can_start_state = value; }
    }

    /// <summary>
    /// Without IsPacked the ints go out unpacked, one key per element. For the list [1, 2, 3] that
    /// is 10 01 10 02 10 03, six bytes, where the packed form would be 12 03 01 02 03. Protobuf
    /// readers accept either layout.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"prepared_player", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> prepared_player
    {
      get { return _prepared_player; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Wraps one required nested room_player_info as a length-delimited sub-message at tag 1 (key
  /// 0x0A).
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"enter_player_notice")]
  public class enter_player_notice : global::ProtoBuf.IExtensible
  {
    private room_player_info _player_info;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public room_player_info player_info
    {
      get { return _player_info; }
      set { _player_info = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// One required int. A slot_id of 0 is still written as 0x08 0x00, so a reader can tell that the
  /// value was sent.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"leave_player_notice")]
  public class leave_player_notice : global::ProtoBuf.IExtensible
  {
    private int _slot_id;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"slot_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int slot_id
    {
      get { return _slot_id; }
      set { _slot_id = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Same one-int layout as leave_player_notice at the same tag 1. The two messages produce
  /// identical bytes for the same number, so only the type the receiver decodes as separates them.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"change_master_notice")]
  public class change_master_notice : global::ProtoBuf.IExtensible
  {
    private int _master_slot_id;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"master_slot_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int master_slot_id
    {
      get { return _master_slot_id; }
      set { _master_slot_id = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Empty contract; encodes to zero bytes apart from any retained extension data.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"continue_speak_req")]
  public class continue_speak_req : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Also empty, and its bytes match continue_speak_req exactly.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"pass_speak_req")]
  public class pass_speak_req : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// One required int at tag 1, so its bytes for a given slot match leave_player_notice and
  /// kick_out_team_req.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"continue_speak_notice")]
  public class continue_speak_notice : global::ProtoBuf.IExtensible
  {
    private int _slot_id;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"slot_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int slot_id
    {
      get { return _slot_id; }
      set { _slot_id = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A slot number at tag 1. Negative values would take ten bytes under TwosComplement, as with
  /// roomId above.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"kick_out_team_req")]
  public class kick_out_team_req : global::ProtoBuf.IExtensible
  {
    private int _slot_id;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"slot_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int slot_id
    {
      get { return _slot_id; }
      set { _slot_id = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Carries only speaker_slot at tag 1 and has the same single-varint layout as the slot messages
  /// above.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"speaker_changed_notice")]
  public class speaker_changed_notice : global::ProtoBuf.IExtensible
  {
    private int _speaker_slot;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"speaker_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int speaker_slot
    {
      get { return _speaker_slot; }
      set { _speaker_slot = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Pairs a required slot_id with a repeated, unpacked vote_slot list. An empty list still leaves
  /// the two-byte slot_id field, e.g. slot 3 with no votes is 08 03.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"player_vote_info")]
  public class player_vote_info : global::ProtoBuf.IExtensible
  {
    private int _slot_id;
    private readonly global::System.Collections.Generic.List<int> _vote_slot = new global::System.Collections.Generic.List<int>();
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"slot_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int slot_id
    {
      get { return _slot_id; }
      set { _slot_id = value; }
    }

    /// <summary>
    /// Each entry gets its own 0x10 key. Duplicates are kept as sent, because a List keeps repeats
    /// and their order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"vote_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> vote_slot
    {
      get { return _vote_slot; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Empty contract, so every instance serializes to the same zero-byte payload.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"resistance_player_vote_eviler_notice")]
  public class resistance_player_vote_eviler_notice : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// The only member is a repeated list. An empty quester_slot therefore yields zero bytes, the
  /// same payload as an empty message.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"resistance_player_vote_eviler_req")]
  public class resistance_player_vote_eviler_req : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<int> _quester_slot = new global::System.Collections.Generic.List<int>();
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, Name=@"quester_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> quester_slot
    {
      get { return _quester_slot; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}

#pragma warning restore CS1591, CS0612
