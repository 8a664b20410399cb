namespace Evtero.Video
{
    /// <summary>
    /// What a decoder tells of its video stream: the frame size in pixels, the number of frames
    /// and how many of them play in a second.
    /// </summary>
    public class VideoDescription
    {
        public int FrameWidth { get; set; }

        public int FrameHeight { get; set; }

        public int TotalFrames { get; set; }

        public float FrameRate { get; set; }
    }
}
