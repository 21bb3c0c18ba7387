using System;

namespace ProtoBuf.Serializers
{
	/// <summary>
	/// Per-type encode and decode contract; Write and Read must agree on format.
	/// </summary>
	interface IProtoSerializer
	{
		Type ExpectedType { get;}
		void Write(object value, ProtoWriter dest);
		object Read(object value, ProtoReader source);
		bool RequiresOldValue { get; }
		/// <summary>
		/// Should an attempt be made to re-use an existing object when deserializing?
		/// </summary>
		bool ReturnsValue { get; }
	}
}
