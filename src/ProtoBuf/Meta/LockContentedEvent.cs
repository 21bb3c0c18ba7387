namespace ProtoBuf.Meta
{
	/// <summary>
	/// Event-type used to indicate a synchronization error-condition
	/// </summary>
	/// <param name="sender">The source of the event</param>
	/// <param name="args">Additional information about the event</param>
	public delegate void LockContentedEventHandler(object sender, LockContentedEventArgs args);
}
