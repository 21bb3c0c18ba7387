/*
 * Defines protobuf-net message contracts for game-server messages. Each class maps properties to
 * wire field numbers through ProtoMember, and the number, not the property name, is what travels,
 * so renaming a property is harmless while renumbering breaks compatibility with the other side.
 * Every class implements IExtensible and keeps an extensionObject that protobuf-net fills with
 * fields it does not recognize, so those fields survive a decode and re-encode. Most scalar fields
 * are required ints encoded as varints; intel_mute_notice nests a repeated list of
 * player_mute_info, and intel_other_procurator_check_notice has no fields at all.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace game_server
{
    /// <summary>
    /// Two required int fields, numbers 1 and 2; IsRequired makes protobuf-net write each one even
    /// when it holds 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "intel_guard_kill_result")]
    public class intel_guard_kill_result : IExtensible
    {
        /// <summary>
        /// Backing fields start at 0, which is the value sent when a property is never set.
        /// </summary>
        private int _dead_slot;
        private int _message_count;
        /// <summary>
        /// Created lazily through Extensible.GetExtensionObject to hold unrecognized fields.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// The public parameterless constructor lets protobuf-net create instances when decoding.
        /// </summary>
        public intel_guard_kill_result() {}
        /// <summary>
        /// TwosComplement writes a plain varint: 5 takes one byte, but a negative value such as -1
        /// takes ten because it is sign-extended to 64 bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "dead_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dead_slot
        {
            get { return this._dead_slot; }
            set { this._dead_slot = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "message_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int message_count
        {
            get { return this._message_count; }
            set { this._message_count = value; }
        }
        /// <summary>
        /// With createIfMissing false, this can return null when no unknown fields were read; with
        /// true, it creates the store in place through the ref.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// With real_message_count 3, the body is the two bytes 08 03: the tag (1 &lt;&lt; 3 | 0)
    /// followed by the varint.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "intel_procurator_check_notice")]
    public class intel_procurator_check_notice : IExtensible
    {
        private int _real_message_count;
        private IExtension extensionObject;
        public intel_procurator_check_notice() {}
        /// <summary>
        /// Name is not written to the wire; only the number 1 is.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "real_message_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int real_message_count
        {
            get { return this._real_message_count; }
            set { this._real_message_count = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has no fields of its own, so an instance without extension data encodes to zero bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "intel_other_procurator_check_notice")]
    public class intel_other_procurator_check_notice : IExtensible
    {
        private IExtension extensionObject;
        public intel_other_procurator_check_notice() {}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// check_slot is required field 1; intel_procurator_check_result also uses check_slot as its
    /// field 1, alongside is_good.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "intel_procurator_check_req")]
    public class intel_procurator_check_req : IExtensible
    {
        private int _check_slot;
        private IExtension extensionObject;
        public intel_procurator_check_req() {}
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "check_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int check_slot
        {
            get { return this._check_slot; }
            set { this._check_slot = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = "intel_procurator_check_result")]
    public class intel_procurator_check_result : IExtensible
    {
        private int _check_slot;
        private bool _is_good;
        private IExtension extensionObject;
        public intel_procurator_check_result() {}
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "check_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int check_slot
        {
            get { return this._check_slot; }
            set { this._check_slot = value; }
        }
        /// <summary>
        /// DataFormat.Default for a bool writes a one-byte varint, 0 or 1, so true as field 2
        /// encodes as 10 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "is_good", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_good
        {
            get { return this._is_good; }
            set { this._is_good = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both fields are required ints; is_daytime is an int rather than a bool, so any value, not
    /// just 0 or 1, can arrive.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "intel_game_day_change_notice")]
    public class intel_game_day_change_notice : IExtensible
    {
        private int _day_count;
        private int _is_daytime;
        private IExtension extensionObject;
        public intel_game_day_change_notice() {}
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "day_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int day_count
        {
            get { return this._day_count; }
            set { this._day_count = value; }
        }
        /// <summary>
        /// Field 2 is a varint like day_count; with day_count 1 and is_daytime 0, the body is 08 01
        /// 10 00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "is_daytime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int is_daytime
        {
            get { return this._is_daytime; }
            set { this._is_daytime = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = "intel_mute_notice")]
    public class intel_mute_notice : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Readonly with no setter: protobuf-net adds decoded entries to this existing list, one
        /// per occurrence of field 1, in wire order.
        /// </summary>
        private readonly List<player_mute_info> _mute_info = new List<player_mute_info>();
        public intel_mute_notice() {}
        /// <summary>
        /// Not marked required, so an empty list writes nothing and a missing field decodes to an
        /// empty list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = "mute_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<player_mute_info> mute_info
        { get { return this._mute_info; } }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Three required int fields, numbers 1 to 3, all written even when 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "intel_reset_play_notice")]
    public class intel_reset_play_notice : IExtensible
    {
        private int _message_count;
        private int _score_times;
        private int _exp_times;
        private IExtension extensionObject;
        public intel_reset_play_notice() {}
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "message_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int message_count
        {
            get { return this._message_count; }
            set { this._message_count = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "score_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score_times
        {
            get { return this._score_times; }
            set { this._score_times = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "exp_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp_times
        {
            get { return this._exp_times; }
            set { this._exp_times = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both fields are required; is_disconnect is an int, not a bool, so values other than 0 and 1
    /// decode unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "change_player_disconnect_notice")]
    public class change_player_disconnect_notice : IExtensible
    {
        private int _slot_id;
        private int _is_disconnect;
        private IExtension extensionObject;
        public change_player_disconnect_notice() {}
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "slot_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int slot_id
        {
            get { return this._slot_id; }
            set { this._slot_id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "is_disconnect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int is_disconnect
        {
            get { return this._is_disconnect; }
            set { this._is_disconnect = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// addlv and newlv are independent fields; nothing here checks one against the other.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "intel_levelup_notice")]
    public class intel_levelup_notice : IExtensible
    {
        private int _addlv;
        private int _newlv;
        private IExtension extensionObject;
        public intel_levelup_notice() {}
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "addlv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int addlv
        {
            get { return this._addlv; }
            set { this._addlv = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "newlv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int newlv
        {
            get { return this._newlv; }
            set { this._newlv = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Seven required int fields, numbers 1 to 7, each written even when 0; score_sign_bit and
    /// score are separate fields, and nothing here combines them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "player_game_over_info")]
    public class player_game_over_info : IExtensible
    {
        private int _slot_id;
        private int _role;
        private int _camp;
        private int _score_sign_bit;
        private int _score;
        private int _exp;
        private int _cause_of_death;
        private IExtension extensionObject;
        public player_game_over_info() {}
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "slot_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int slot_id
        {
            get { return this._slot_id; }
            set { this._slot_id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "role", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int role
        {
            get { return this._role; }
            set { this._role = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int camp
        {
            get { return this._camp; }
            set { this._camp = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "score_sign_bit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score_sign_bit
        {
            get { return this._score_sign_bit; }
            set { this._score_sign_bit = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return this._score; }
            set { this._score = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get { return this._exp; }
            set { this._exp = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = "cause_of_death", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cause_of_death
        {
            get { return this._cause_of_death; }
            set { this._cause_of_death = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Element type of intel_mute_notice.mute_info; each entry is written as a length-delimited
    /// nested message under field 1 of that notice.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "player_mute_info")]
    public class player_mute_info : IExtensible
    {
        private int _slot_id;
        private bool _is_mute;
        private IExtension extensionObject;
        public player_mute_info() {}
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "slot_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int slot_id
        {
            get { return this._slot_id; }
            set { this._slot_id = value; }
        }
        /// <summary>
        /// As a required field 2, is_mute still writes the two bytes 10 00 when it is false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "is_mute", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_mute
        {
            get { return this._is_mute; }
            set { this._is_mute = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
