/*
 * Lets an object hand out the IProtoSerializer it wraps through one property.
 */
namespace ProtoBuf.Serializers
{
	internal interface ISerializerProxy
	{
		IProtoSerializer Serializer { get; }
	}
}
