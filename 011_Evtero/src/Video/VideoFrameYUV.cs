using Evtero.Graphics;

namespace Evtero.Video
{
    /// <summary>
    /// A YUV frame: FrameTexture holds Y, the others U, V and alpha (null without alpha).
    /// </summary>
    public class VideoFrameYUV : VideoFrame
    {
        public Texture2D UTexture { get; set; }

        public Texture2D VTexture { get; set; }

        public Texture2D ATexture { get; set; }

        public Vector2D UVCoordinateScale { get; set; }
    }
}
