namespace ProtoBuf.Meta
{
	/// <summary>
	/// Handles the notion of converting unexpected data to a usable type.
	/// </summary>
	/// <param name="sender">The source of the event</param>
	/// <param name="args">Additional information about the event</param>
	public delegate void TypeFormatEventHandler(object sender, TypeFormatEventArgs args);
}
