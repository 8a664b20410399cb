namespace Evtero.Video
{
    /// <summary>
    /// The planes of a decoded frame, each packed row after row as its VideoDescriptionYUV size
    /// says; ABuffer is null when the stream has no alpha.
    /// </summary>
    public class VideoFrameYUVRaw : VideoFrameRaw
    {
        public byte[] FrameBuffer { get; set; }

        public byte[] UBuffer { get; set; }

        public byte[] VBuffer { get; set; }

        public byte[] ABuffer { get; set; }
    }
}
