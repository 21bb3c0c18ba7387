using System;
#if FEAT_IKVM
using Type = IKVM.Reflection.Type;
#else

#endif

using ProtoBuf.Meta;

namespace ProtoBuf.Serializers
{
    /// <summary>
    /// Serializer for unsigned 16-bit values
    /// </summary>
    internal class UInt16Serializer : IProtoSerializer
    {

        /// <summary>
        /// Creates a new serializer instance
        /// </summary>
        /// <param name="model">The model in use.</param>
        public UInt16Serializer(TypeModel model)
        {
        }

        static readonly System.Type expectedType = typeof(System.UInt16);

        /// <summary>
        /// Returns the System.Type handled by this serializer.
        /// </summary>
        public virtual System.Type ExpectedType { get { return expectedType; } }

        bool IProtoSerializer.RequiresOldValue { get { return false; } }

        bool IProtoSerializer.ReturnsValue { get { return true; } }

        /// <summary>
        /// Reads a value from the supplied Dest
        /// </summary>
        public virtual object Read(object value, ProtoReader source)
        {
            Helpers.DebugAssert(value == null); // since replace-y
            return source.ReadUInt16();
        }

        /// <summary>
        /// Writes a value to the supplied destination.
        /// </summary>
        public virtual void Write(object value, ProtoWriter dest)
        {
            ProtoWriter.WriteUInt16((System.UInt16)value, dest);
        }
    }
    
    /// <summary>
    /// Serializer for unsigned 32-bit values
    /// </summary>
    sealed class UInt32Serializer : IProtoSerializer
    {
        /// <summary>
        /// Creates a new serializer instance.
        /// </summary>
        /// <param name="model">The model in use.</param>
        public UInt32Serializer(TypeModel model) { }
        static readonly System.Type expectedType = typeof(uint);
        /// <summary>
        /// Returns the System.Type handled by this serializer.
        /// </summary>
        public Type ExpectedType { get { return expectedType; } }
        bool IProtoSerializer.RequiresOldValue { get { return false; } }
        bool IProtoSerializer.ReturnsValue { get { return true; } }
        /// <summary>
        /// Reads a value from the supplied Dest
        /// </summary>
        public object Read(object value, ProtoReader source) { return source.ReadUInt32(); }
        /// <summary>
        /// Writes a value to the supplied destination.
        /// </summary>
        public void Write(object value, ProtoWriter dest) { ProtoWriter.WriteUInt32((uint)value, dest); }
    }
    /// <summary>
    /// Serializer for unsigned 64-bit values
    /// </summary>
    sealed class UInt64Serializer : IProtoSerializer
    {
        /// <summary>
        /// Creates a new serializer instance.
        /// </summary>
        /// <param name="model">The model in use.</param>
        public UInt64Serializer(TypeModel model) { }
        static readonly System.Type expectedType = typeof(ulong);
        /// <summary>
        /// Returns the System.Type handled by this serializer.
        /// </summary>
        public Type ExpectedType { get { return expectedType; } }
        bool IProtoSerializer.RequiresOldValue { get { return false; } }
        bool IProtoSerializer.ReturnsValue { get { return true; } }
        /// <summary>
        /// Reads a value from the supplied Dest
        /// </summary>
        public object Read(object value, ProtoReader source) { return source.ReadUInt64(); }
        /// <summary>
        /// Writes a value to the supplied destination.
        /// </summary>
        public void Write(object value, ProtoWriter dest) { ProtoWriter.WriteUInt64((ulong)value, dest); }
    }

    /// <summary>
    /// Decorator that uses the AbsoluteUri of an underlying System.Uri.
    /// </summary>
    sealed class UriDecorator : ProtoDecoratorBase
    {
        /// <summary>
        /// Creates a new decorator instance.
        /// </summary>
        public UriDecorator(TypeModel model, IProtoSerializer tail)
            : base(tail) { }
        /// <summary>
        /// Returns the System.Type handled by this serializer.
        /// </summary>
        public override System.Type ExpectedType { get { return expectedType; } }
        /// <summary>
        /// Indicates that no existing value is needed when reading.
        /// </summary>
        public override bool RequiresOldValue { get { return false; } }
        /// <summary>
        /// Indicates that reading returns the new value.
        /// </summary>
        public override bool ReturnsValue { get { return true; } }
        static readonly System.Type expectedType = typeof(System.Uri);
        /// <summary>
        /// Writes a value to the supplied destination.
        /// </summary>
        public override void Write(object value, ProtoWriter dest)
        {
            Tail.Write(((System.Uri)value).AbsoluteUri, dest);
        }

        public override object Read(object value, ProtoReader source)
        {
            string s = (string)Tail.Read(null, source);
            return s.Length == 0 ? null : new System.Uri(s);
        }
    }

}
