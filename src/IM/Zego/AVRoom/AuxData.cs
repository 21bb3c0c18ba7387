namespace IM.Zego.AVRoom
{
    /// <summary>
    /// A block of PCM audio: music handed to the room to mix (aux) or data the room recorded.
    /// </summary>
    public struct AuxData
    {
        public byte[] BufferData { get; set; }
        public int DataLength { get; set; }
        public int SampleRate { get; set; }
        public int NumChannels { get; set; }
        public int BitDepth { get; set; }

        public AuxData(byte[] bufferData, int dataLength, int sampleRate, int numChannels, int bitDepth)
        {
            BufferData = bufferData;
            DataLength = dataLength;
            SampleRate = sampleRate;
            NumChannels = numChannels;
            BitDepth = bitDepth;
        }
    }
}
