/*
 * Defines the protobuf-net wire messages for the resistance game server. Their names mark
 * requests, results and notices for voting, role scrambling, assassination, clue selection, chat,
 * level changes, rounds, phases and game over. Each class maps its properties to protobuf field
 * numbers through ProtoMember attributes, so the field number, not the property name, is what the
 * two sides must agree on. Repeated fields are read-only lists created with the object, so callers
 * fill them with Add and never meet null. Every class implements IExtensible and keeps a lazily
 * created extension store, which lets unrecognised fields survive a read followed by a write. The
 * classes hold no logic and share no state beyond their own fields.
 */
using System.Collections.Generic;
using ProtoBuf;

// ReSharper disable once CheckNamespace
namespace game_server {
    /// <summary>
    /// class:resistance_player_vote_eviler_result
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_player_vote_eviler_result")]
    public class resistance_player_vote_eviler_result : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The field is readonly, so one list instance lives as long as the object. protobuf-net
        /// appends decoded elements into it, so decoding into an instance that already holds items
        /// adds to them rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<player_vote_info> _vote_result = new global::System.Collections.Generic.List<player_vote_info>();
        private readonly global::System.Collections.Generic.List<int> _chosen_slot = new global::System.Collections.Generic.List<int>();

        /// <summary>
        /// Field 1 repeats an embedded message with no packing option. Each player_vote_info
        /// becomes its own length-delimited record behind tag byte 0x0A, and an empty list writes
        /// nothing at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"vote_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<player_vote_info> vote_result
        {
            get { return _vote_result; }
        }
        /// <summary>
        /// TwosComplement writes each int as a plain varint, so a slot from 0 to 127 costs one byte
        /// but a negative value takes ten. The list is unpacked, so chosen_slot [1, 4] encodes as
        /// 10 01 10 04.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"chosen_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> chosen_slot
        {
            get { return _chosen_slot; }
        }
        /// <summary>
        /// Holds wire fields that match no ProtoMember in this class, so they are written back out
        /// on the next serialize. It stays null until protobuf-net requests it with createIfMissing
        /// set.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through
        /// IExtensible. Extensible.GetExtensionObject creates the store through the ref only when
        /// createIfMissing is true; otherwise it returns the current value, which may be null.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_player_vote_quester_notice
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_player_vote_quester_notice")]
    public class resistance_player_vote_quester_notice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// With no members, this message serializes to zero bytes unless extension data was kept. A
        /// receiver can learn nothing from it beyond which type was decoded.
        /// </summary>
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_player_vote_quester_req
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_player_vote_quester_req")]
    public class resistance_player_vote_quester_req : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts empty and only grows through Add or decoding. The class applies no limit on count
        /// and no uniqueness check, so repeated slots pass through as given.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _quester_slot = new global::System.Collections.Generic.List<int>();

        /// <summary>
        /// Unpacked repeated int: each slot is written as tag byte 0x08 followed by its varint.
        /// Receivers get the values in the order they were added, so [3, 0, 5] arrives as 08 03 08
        /// 00 08 05.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"quester_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> quester_slot
        {
            get { return _quester_slot; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_player_vote_quester_result
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_player_vote_quester_result")]
    public class resistance_player_vote_quester_result : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Uses the same field numbers and types as resistance_player_vote_eviler_result, so the
        /// two messages produce identical bytes. Only the type a receiver decodes into tells them
        /// apart.
        /// </summary>
        private readonly global::System.Collections.Generic.List<player_vote_info> _vote_result = new global::System.Collections.Generic.List<player_vote_info>();
        private readonly global::System.Collections.Generic.List<int> _chosen_slot = new global::System.Collections.Generic.List<int>();

        /// <summary>
        /// Same encoding as the other vote_result: one length-delimited player_vote_info record per
        /// element under tag byte 0x0A.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"vote_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<player_vote_info> vote_result
        {
            get { return _vote_result; }
        }
        [global::ProtoBuf.ProtoMember(2, Name=@"chosen_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> chosen_slot
        {
            get { return _chosen_slot; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_vote_questing_req
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_vote_questing_req")]
    public class resistance_vote_questing_req : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Defaults to false, so an instance that is never set reads as false.
        /// </summary>
        private bool _accepted;
        /// <summary>
        /// IsRequired makes protobuf-net write the value even when it equals the default. A false
        /// value therefore still appears on the wire as 08 00 instead of being left out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"accepted", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool accepted
        {
            get { return _accepted; } 
            set { _accepted = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_vote_questing_result_notice
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_vote_questing_result_notice")]
    public class resistance_vote_questing_result_notice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All three counts default to zero and are plain ints. This class does not check or relate
        /// them to each other.
        /// </summary>
        private int _winner_camp;
        private int _reject_numbers;
        private int _accept_numbers;
        /// <summary>
        /// Required ints are written even when zero. A notice with camp 1, 2 rejects and 0 accepts
        /// encodes as 08 01 10 02 18 00, with tag bytes 0x08, 0x10 and 0x18 for fields 1 to 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"winner_camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int winner_camp
        {
            get { return _winner_camp; } 
            set { _winner_camp = value; }
        }
        /// <summary>
        /// Kept as a separate field from accept_numbers. Nothing here ties their sum to a player
        /// count, so a receiver should not assume one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reject_numbers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reject_numbers
        {
            get { return _reject_numbers; } 
            set { _reject_numbers = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"accept_numbers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int accept_numbers
        {
            get { return _accept_numbers; } 
            set { _accept_numbers = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_vote_questing_voting_notice
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_vote_questing_voting_notice")]
    public class resistance_vote_questing_voting_notice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Carries no fields, so its whole content is its type. When encoded it is empty apart from
        /// any kept extension data.
        /// </summary>
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_other_player_vote_notice
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_other_player_vote_notice")]
    public class resistance_other_player_vote_notice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required, so slot 0 is still written as 08 00 and cannot be confused with an absent
        /// field on the sending side.
        /// </summary>
        private int _slot_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"slot_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int slot_id
        {
            get { return _slot_id; } 
            set { _slot_id = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_systemevent_a_to_b_req
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_systemevent_a_to_b_req")]
    public class resistance_systemevent_a_to_b_req : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1 as a required varint. A negative slot would cost ten bytes under TwosComplement,
        /// while slots 0 to 127 cost one.
        /// </summary>
        private int _observee_slot;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"observee_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int observee_slot
        {
            get { return _observee_slot; } 
            set { _observee_slot = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_systemevent_a_to_b_event
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_systemevent_a_to_b_event")]
    public class resistance_systemevent_a_to_b_event : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both values are required ints at fields 1 and 2. The class places no constraint on
        /// camp_info, so any int it holds goes out as is.
        /// </summary>
        private int _observee_slot;
        private int _camp_info;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"observee_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int observee_slot
        {
            get { return _observee_slot; } 
            set { _observee_slot = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"camp_info", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int camp_info
        {
            get { return _camp_info; } 
            set { _camp_info = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_systemevent_a_to_b_notice_1
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_systemevent_a_to_b_notice_1")]
    public class resistance_systemevent_a_to_b_notice_1 : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Only the receiving slot is carried; the message type supplies the rest of the meaning.
        /// </summary>
        private int _receiver_slot;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"receiver_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int receiver_slot
        {
            get { return _receiver_slot; } 
            set { _receiver_slot = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_systemevent_a_to_b_notice_2
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_systemevent_a_to_b_notice_2")]
    public class resistance_systemevent_a_to_b_notice_2 : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field order follows the tag numbers: receiver_slot at 1 and observee_slot at 2. That
        /// order is unrelated to the observee_slot at field 1 in the _req and _event messages, so
        /// the messages must not be decoded into each other.
        /// </summary>
        private int _receiver_slot;
        private int _observee_slot;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"receiver_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int receiver_slot
        {
            get { return _receiver_slot; } 
            set { _receiver_slot = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"observee_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int observee_slot
        {
            get { return _observee_slot; } 
            set { _observee_slot = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:eviler_role
    /// 恶人阵营的角色
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"eviler_role")]
    public class eviler_role : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Pairs a slot with a role value. role is a bare int, so its meaning comes only from a
        /// numbering shared by sender and receiver.
        /// </summary>
        private int _slot_id;
        private int _role;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"slot_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int slot_id
        {
            get { return _slot_id; } 
            set { _slot_id = value; }
        }
        /// <summary>
        /// Required varint at field 2. With slot 4 and role 2 the record is 08 04 10 02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"role", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int role
        {
            get { return _role; } 
            set { _role = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_assassin_assassination_notice
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_assassin_assassination_notice")]
    public class resistance_assassin_assassination_notice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each eviler_role is nested as its own length-delimited record under tag byte 0x0A. An
        /// empty list sends an empty message.
        /// </summary>
        private readonly global::System.Collections.Generic.List<eviler_role> _role_info = new global::System.Collections.Generic.List<eviler_role>();

        [global::ProtoBuf.ProtoMember(1, Name=@"role_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<eviler_role> role_info
        {
            get { return _role_info; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_assassin_assassination_req
    /// [C31506]刺杀梅林
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_assassin_assassination_req")]
    public class resistance_assassin_assassination_req : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required field 1, written even when zero. Decoding a duplicate field 1 keeps the last
        /// value, as protobuf does for scalars.
        /// </summary>
        private int _assassin_slot;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"assassin_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int assassin_slot
        {
            get { return _assassin_slot; } 
            set { _assassin_slot = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_assassin_assassination_result
    /// [S31507]刺杀梅林结果
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_assassin_assassination_result")]
    public class resistance_assassin_assassination_result : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required bool, so false is sent explicitly as 08 00 and true as 08 01.
        /// </summary>
        private bool _success;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool success
        {
            get { return _success; } 
            set { _success = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_scramble_notice
    /// [S31509]开始抢角色
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_scramble_notice")]
    public class resistance_scramble_notice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Empty body; its meaning is carried entirely by its type.
        /// </summary>
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_scramble_req
    /// [C31510]玩家选择角色
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_scramble_req")]
    public class resistance_scramble_req : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required int at field 1. Values are not range-checked here, so any int, including
        /// negatives, is encoded.
        /// </summary>
        private int _role;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int role
        {
            get { return _role; } 
            set { _role = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_scramble_result
    /// [S31511]角色结果
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_scramble_result")]
    public class resistance_scramble_result : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The property is spelled slotId while other messages use slot_id. The wire carries only
        /// field number 1, so the spelling matters to code and to the contract Name, not to the
        /// bytes.
        /// </summary>
        private int _slotId;
        private int _role;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"slotId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int slotId
        {
            get { return _slotId; } 
            set { _slotId = value; }
        }
        /// <summary>
        /// Required field 2. Slot 1 with role 3 encodes as 08 01 10 03.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"role", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int role
        {
            get { return _role; } 
            set { _role = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_levelup_notice
    /// [S32003]玩家升级，得到经验
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_levelup_notice")]
    public class resistance_levelup_notice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both values are required ints at fields 1 and 2. Neither is checked against the other,
        /// so the class does not enforce any consistency between them.
        /// </summary>
        private int _addlv;
        private int _newlv;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"addlv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int addlv
        {
            get { return _addlv; } 
            set { _addlv = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"newlv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int newlv
        {
            get { return _newlv; } 
            set { _newlv = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:game_round_change_notice
    /// 新征程圈数改变
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"game_round_change_notice")]
    public class game_round_change_notice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// round_count and message_count are required scalars, while round_results is a repeated
        /// list. protobuf-net writes fields in tag order, so the list's records sit between the two
        /// counts on the wire.
        /// </summary>
        private int _round_count;
        private readonly global::System.Collections.Generic.List<game_round_result> _round_results = new global::System.Collections.Generic.List<game_round_result>();
        private int _message_count;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"round_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int round_count
        {
            get { return _round_count; } 
            set { _round_count = value; }
        }

        /// <summary>
        /// Repeated embedded game_round_result, one length-delimited record per element behind tag
        /// byte 0x12. It is read-only like every list here, so senders must Add rather than assign.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"round_results", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<game_round_result> round_results
        {
            get { return _round_results; }
        }
        /// <summary>
        /// Required field 3 with tag byte 0x18. It is written even when zero and is independent of
        /// how many round_results entries are present.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"message_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int message_count
        {
            get { return _message_count; } 
            set { _message_count = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:game_phase_change_notice
    /// 游戏阶段改变
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"game_phase_change_notice")]
    public class game_phase_change_notice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Single required int at field 1. A phase of 0 still encodes as 08 00.
        /// </summary>
        private int _game_phase;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"game_phase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int game_phase
        {
            get { return _game_phase; } 
            set { _game_phase = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_game_over_notice
    /// 游戏结束
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_game_over_notice")]
    public class resistance_game_over_notice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Mixes two required scalars at the ends, fields 1, 4 and 5, with two repeated lists at
        /// fields 2 and 3. The lists start empty and are never null.
        /// </summary>
        private int _winner_camp;
        private readonly global::System.Collections.Generic.List<game_round_result> _round_result = new global::System.Collections.Generic.List<game_round_result>();
        private readonly global::System.Collections.Generic.List<resistance_player_score> _player_score = new global::System.Collections.Generic.List<resistance_player_score>();
        private int _score_times;
        private int _exp_times;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"winner_camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int winner_camp
        {
            get { return _winner_camp; } 
            set { _winner_camp = value; }
        }

        /// <summary>
        /// Field 2 repeats game_round_result, like round_results in game_round_change_notice,
        /// though the property names differ by a trailing s.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"round_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<game_round_result> round_result
        {
            get { return _round_result; }
        }
        /// <summary>
        /// Repeated embedded resistance_player_score at field 3, tag byte 0x1A. Element order is
        /// kept exactly as added.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"player_score", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<resistance_player_score> player_score
        {
            get { return _player_score; }
        }
        /// <summary>
        /// Required ints at fields 4 and 5, tag bytes 0x20 and 0x28. Zero values are still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"score_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score_times
        {
            get { return _score_times; } 
            set { _score_times = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"exp_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp_times
        {
            get { return _exp_times; } 
            set { _exp_times = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_identity_notice
    /// [S20503]玩家身份分配结果
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_identity_notice")]
    public class resistance_identity_notice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// An empty notice: it encodes to zero bytes and only its type reaches the receiver.
        /// </summary>
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:resistance_start_introducing_notice
    /// [S20504]开始自我介绍，替换倒数
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"resistance_start_introducing_notice")]
    public class resistance_start_introducing_notice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Like the identity notice, it has no fields, so any timing it signals depends solely on
        /// when it is sent.
        /// </summary>
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:player_not_alive_notice
    /// [S20217]玩家已经死亡
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"player_not_alive_notice")]
    public class player_not_alive_notice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Unpacked repeated int under tag byte 0x08. Duplicates and order are kept as given, and
        /// an empty list produces an empty message.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _slots = new global::System.Collections.Generic.List<int>();

        [global::ProtoBuf.ProtoMember(1, Name=@"slots", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> slots
        {
            get { return _slots; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:send_chat
    /// [C32603]聊天消息
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"send_chat")]
    public class send_chat : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Strings are written as length-prefixed UTF-8 under tag byte 0x0A. For example, "hi"
        /// becomes 0A 02 68 69, and multi-byte characters count toward the length in bytes, not
        /// characters.
        /// </summary>
        private string _msg;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string msg
        {
            get { return _msg; } 
            set { _msg = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:chat_boardcast
    /// [S32602]广播聊天信息
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"chat_boardcast")]
    public class chat_boardcast : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The text sits at field 1 and speaker_slot at field 2. The same text therefore encodes
        /// the same way as in send_chat, followed by 10 and the slot varint.
        /// </summary>
        private string _msg;
        private int _speaker_slot;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string msg
        {
            get { return _msg; } 
            set { _msg = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"speaker_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int speaker_slot
        {
            get { return _speaker_slot; } 
            set { _speaker_slot = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:detective_selected_clue_notice
    /// 梅林查线索（客户端倒计时 S51505）:客户端接收，开始自动选线索的倒计时
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"detective_selected_clue_notice")]
    public class detective_selected_clue_notice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Empty body, so it holds nothing beyond its type.
        /// </summary>
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:detective_selected_clue_req
    /// 梅林查线索（C51506）
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"detective_selected_clue_req")]
    public class detective_selected_clue_req : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both values are required and written even when zero. Slot 2 with index 0 encodes as 08
        /// 02 10 00.
        /// </summary>
        private int _selected_slot;
        private int _selected_index;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"selected_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int selected_slot
        {
            get { return _selected_slot; } 
            set { _selected_slot = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"selected_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int selected_index
        {
            get { return _selected_index; } 
            set { _selected_index = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:detective_selected_clue_result
    /// The result of selection 梅林查线索结果（S51507）
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"detective_selected_clue_result")]
    public class detective_selected_clue_result : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required int at field 1. The class does not validate it against any clue list.
        /// </summary>
        private int _clueId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"clueId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int clueId
        {
            get { return _clueId; } 
            set { _clueId = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// class:clue_state
    /// The changed item in the list 线索改变
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"clue_state")]
    public class clue_state : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// One entry of detective_clue_state_change. The two required ints, slotId at field 1 and
        /// index at field 2, are always both present when this code writes it.
        /// </summary>
        private int _slotId;
        private int _index;
        /// <summary>
        /// The slot that can be selected
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"slotId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int slotId
        {
            get { return _slotId; } 
            set { _slotId = value; }
        }

        /// <summary>
        /// The current index of the clue
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; } 
            set { _index = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:detective_clue_state_change
    /// The list of clues that have been changed  客户端在梅林查线索倒计时内，收到此消息则阻止线索变动 S51508
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"detective_clue_state_change")]
    public class detective_clue_state_change : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each clue_state is nested as a length-delimited record behind tag byte 0x0A. Decoding
        /// into a reused instance appends to any entries already held.
        /// </summary>
        private readonly global::System.Collections.Generic.List<clue_state> _clues = new global::System.Collections.Generic.List<clue_state>();

        [global::ProtoBuf.ProtoMember(1, Name=@"clues", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<clue_state> clues
        {
            get { return _clues; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:detective_kill_notice1
    /// The client will ask which to kill  刺客杀女神（客户端倒计时 S51501）
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"detective_kill_notice1")]
    public class detective_kill_notice1 : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// No fields; the receiver acts on the type alone.
        /// </summary>
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:detective_kill_notice2
    /// The client will receive the die person 被杀，客户端倒计时 S51502
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"detective_kill_notice2")]
    public class detective_kill_notice2 : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Also field-less, so it cannot name a slot itself; only detective_kill_result carries
        /// dieSlot.
        /// </summary>
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:detective_kill_req
    /// The client send the person he want to kill 刺客杀女神（C51503）
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"detective_kill_req")]
    public class detective_kill_req : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required int at field 1. Slot 6 encodes as 08 06, and a negative value would take ten
        /// bytes.
        /// </summary>
        private int _killSlot;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"killSlot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int killSlot
        {
            get { return _killSlot; } 
            set { _killSlot = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// class:detective_kill_result
    /// The server tell which have been kill the person 刺客杀女神，如果梅林被杀，则游戏结束（S51504）
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"detective_kill_result")]
    public class detective_kill_result : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required int at field 1, written even when zero. Its value is not checked against
        /// killSlot from detective_kill_req.
        /// </summary>
        private int _dieSlot;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dieSlot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dieSlot
        {
            get { return _dieSlot; } 
            set { _dieSlot = value; }
        }
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
