using System;

namespace ProtoBuf
{
	/// <summary>
	///  Provides additional options when declaring a serialized member
	/// </summary>
	[Flags]
	public enum MemberSerializationOptions
	{
		/// <summary>
		/// No additional options
		/// </summary>
		None = 0,
		/// <summary>
		/// Indicates that repeated elements should use packed encoding
		/// </summary>
		Packed = 1,
		/// <summary>
		/// Indicates that the given item is required
		/// </summary>
		Required = 2,
		/// <summary>
		/// Enables full object-tracking/full-graph support.
		/// </summary>
		AsReference = 4,
		/// <summary>
		/// Embeds the type information into the stream, allowing usage with types not known in advance.
		/// </summary>
		DynamicType = 8,
		/// <summary>
		/// Indicates that existing list content should be replaced rather than appended to when deserializing
		/// </summary>
		OverwriteList = 0x10,
		/// <summary>
		/// Indicates that the AsReference setting has been specified explicitly
		/// </summary>
		AsReferenceHasValue = 0x20
	}

}
