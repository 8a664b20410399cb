namespace Evtero.Video
{
    /// <summary>
    /// A stream decoded into separate planes of one byte a pixel: Y (the frame buffer), U and V,
    /// and with Alpha an alpha plane. The sizes are those of the textures the planes go into.
    /// </summary>
    public class VideoDescriptionYUV : VideoDescription
    {
        public bool Alpha { get; set; }

        /// <summary>
        /// True when the colours are already multiplied by the alpha plane.
        /// </summary>
        public bool PremultAlpha { get; set; }

        public Size FrameBufferSize { get; set; }

        public Size UBufferSize { get; set; }

        public Size VBufferSize { get; set; }

        public Size ABufferSize { get; set; }

        /// <summary>
        /// Takes a texture coordinate of the Y plane to the U and V planes; (1, 1) when they
        /// cover the same picture.
        /// </summary>
        public Vector2D UVTexCoordScale { get; set; }
    }
}
