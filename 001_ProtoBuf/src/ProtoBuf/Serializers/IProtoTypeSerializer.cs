using ProtoBuf.Meta;

namespace ProtoBuf.Serializers
{
	/// <summary>
	/// Adds object-level hooks to IProtoSerializer: creating instances and running serialization
	/// callbacks.
	/// </summary>
	internal interface IProtoTypeSerializer : IProtoSerializer
	{
		bool HasCallbacks(TypeModel.CallbackType callbackType);
		bool CanCreateInstance();
		object CreateInstance(ProtoReader source);
		void Callback(object value, TypeModel.CallbackType callbackType, SerializationContext context);
	}
}
