namespace ProtoBuf
{
	/// <summary>
	/// Controls the default implied field handling for a class (whether public
	/// fields are automatically considered part of the model).
	/// </summary>
	public enum ImplicitFields
	{
		/// <summary>
		/// Do not infer any fields
		/// </summary>
		None = 0,
		/// <summary>
		/// Include all public fields/properties; the ordering may be inferred from
		/// inheritance, but otherwise (if ambiguous) order is based on alphabetic
		/// metadata-token sorting.
		/// </summary>
		AllPublic = 1,
		/// <summary>
		/// Include all public and non-public fields/properties; the ordering may be inferred from
		/// inheritance, but otherwise (if ambiguous) order is based on alphabetic
		/// metadata-token sorting. NOTE: you can use [ProtoIgnore] to exclude specific members.
		/// </summary>
		AllFields = 2
	 }
}
