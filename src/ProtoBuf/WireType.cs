namespace ProtoBuf
{
	/// <summary>
	/// Values 0 to 5 are protobuf wire types, kept in a field key's low three bits: field 1 as
	/// String gives key 10. None and SignedVariant lie outside that range.
	/// </summary>
	public enum WireType
	{
		/// <summary>
		/// Not a real wire-type, but useful when trying to
		/// determine the shape of incoming data
		/// </summary>
		None = -1,
		/// <summary>
		/// Base-128 variable-length encoding (including zigzag)
		/// </summary>
		Variant = 0,
		/// <summary>
		/// Fixed-length consisting of 8 bytes
		/// </summary>
		Fixed64 = 1,
		/// <summary>
		/// Length-prefixed string/blob
		/// </summary>
		String = 2,
		/// <summary>
		/// Indicates the start of a group
		/// </summary>
		StartGroup = 3,
		/// <summary>
		/// Indicates the end of a group
		/// </summary>
		EndGroup = 4,
		/// <summary>
		/// Fixed-length consisting of 4 bytes
		/// </summary>
		Fixed32 = 5,

		/// <summary>
		/// Indicates that the variant encoding is a zigzag-encode
		/// </summary>
        SignedVariant = 8
	}
}
