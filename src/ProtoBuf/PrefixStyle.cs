namespace ProtoBuf
{
	/// <summary>
	/// Specifies the kind of length prefix that is applied to messages.
	/// </summary>
	public enum PrefixStyle
	{
		/// <summary>
		/// No length prefix is written to the stream; when reading,
		/// the data is consumed to the end of the stream.
		/// </summary>
		None = 0,
		/// <summary>
		/// A standard base-128 variable-length length-prefix;
		/// efficient for small values
		/// </summary>
		Base128 = 1,
		/// <summary>
		/// A little-endian 32-bit integer, regardless of platform
		/// </summary>
		Fixed32 = 2,
		/// <summary>
		/// A big-endian (network order) 32-bit integer, regardless of platform
		/// </summary>
		Fixed32BigEndian = 3
	}
}
