namespace Evtero.Video
{
    /// <summary>
    /// A decoded frame still in memory, before it goes into textures.
    /// </summary>
    public class VideoFrameRaw
    {
        public int FrameNumber { get; set; }
    }
}
