namespace IM.Zego.AVRoom
{
    /// <summary>
    /// A broadcast text message received in the room.
    /// </summary>
    public class TextMsg
    {
        public string UserId { get; set; }
        public string UserName { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// Send time in milliseconds since 1970-01-01 UTC.
        /// </summary>
        public long SendTime { get; set; }
    }
}
