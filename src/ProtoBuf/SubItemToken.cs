namespace ProtoBuf {
    /// <summary>
    /// Represents a token that can be used to identify a sub-item, without
    /// having to use the instance. This is useful for replacing encapsulated
    /// sub-messages, since it avoids the need to buffer the sub-message
    /// before the replacement token is known.
    /// </summary>
    public struct SubItemToken {
        /// <summary>
        /// Only code in this assembly can create or read the value, so callers just pass the token
        /// back.
        /// </summary>
        internal readonly int value;
        internal SubItemToken(int value)
        {
            this.value = value;
        }
    }
}
