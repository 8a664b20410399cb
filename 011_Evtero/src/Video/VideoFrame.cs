using Evtero.Graphics;

namespace Evtero.Video
{
    /// <summary>
    /// A frame ready to draw: FrameTexture is drawn, the effect binder sets up the rest.
    /// </summary>
    public class VideoFrame
    {
        public Texture2D FrameTexture { get; set; }

        public int FrameNumber { get; set; }
    }
}
