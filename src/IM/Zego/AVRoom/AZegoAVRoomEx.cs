namespace IM.Zego.AVRoom
{
    /// <summary>
    /// The room API plus what a platform bridge needs to hand native data back to the room object;
    /// ZegoApiManager calls these when the native side reports through a Unity message.
    /// </summary>
    public abstract class AZegoAVRoomEx : IZegoAVRoom
    {
        /// <summary>
        /// The native side has recorded data ready under requestCode; fill buffer (bufferLength bytes)
        /// with it.
        /// </summary>
        public abstract void onRecordDataPrepared(long requestCode, byte[] buffer, int bufferLength);
    }
}
