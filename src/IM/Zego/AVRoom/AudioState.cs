namespace IM.Zego.AVRoom
{
    /// <summary>
    /// Audio engine state; the Java side returns the same numbers.
    /// </summary>
    public enum AudioState
    {
        Stopped = 0,
        Started = 1,
        Paused = 2,
    }
}
