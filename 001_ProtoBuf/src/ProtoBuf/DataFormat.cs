using System;

namespace ProtoBuf
{
	/// <summary>
	/// Defines the system-intended data-format for an enumeration
	/// </summary>
	public enum DataFormat
	{
		/// <summary>
		/// The most widely portable format; a good choice for most scenarios
		/// </summary>
		Default,
		/// <summary>
		/// Indicates that zigzag variant encoding will be used
		/// </summary>
		ZigZag,
		/// <summary>
		/// Indicates that two's-complement variant encoding will be used;
		/// this means that any negative number will consume 10 bytes
		/// </summary>
		TwosComplement,
		/// <summary>
		/// When applied to signed integer-based data (including Decimal), 
		/// this indicates that the "fixed-length" variant encoding should be used
		/// rather than the more efficient "base-128" variant.
		/// </summary>
		FixedSize,
		/// <summary>
        /// Indicates that group tokens should be used to mark the data
		/// </summary>
		Group
	}

}
