using System;
using Evtero.Graphics;

namespace Evtero.Video
{
    /// <summary>
    /// A ring of texture sets, one texture for each plane of a frame. Each SetTextureData fills
    /// the next set, so the textures of the frame before are not written while they may still be
    /// drawn.
    /// </summary>
    public class BufferedTexturesManager : IDisposable
    {
        private readonly Texture2D[][] _sets;
        private readonly int[] _planeBytes;
        private int _current;

        /// <param name="bufferLevel">The number of texture sets in the ring.</param>
        /// <param name="sizes">One size for each plane, in the order the data comes in.</param>
        public BufferedTexturesManager(IGraphicsDevice device, int bufferLevel, SurfaceFormat format,
            bool premultipliedAlpha, Size[] sizes)
        {
            _planeBytes = new int[sizes.Length];
            for (int plane = 0; plane < sizes.Length; plane++)
                _planeBytes[plane] = sizes[plane].Width * sizes[plane].Height * BytesPerPixel(format);

            _sets = new Texture2D[bufferLevel][];
            for (int set = 0; set < bufferLevel; set++)
            {
                _sets[set] = new Texture2D[sizes.Length];
                for (int plane = 0; plane < sizes.Length; plane++)
                    _sets[set][plane] = device.CreateTexture<Texture2D>(
                        format, sizes[plane].Width, sizes[plane].Height, premultipliedAlpha);
            }
            // The first frame goes into set 0.
            _current = bufferLevel - 1;
        }

        /// <summary>
        /// Uploads one array for each plane into the next set, which GetTextures then returns.
        /// Arrays past the number of planes are not read.
        /// </summary>
        public unsafe void SetTextureData(byte[][] data)
        {
            _current = (_current + 1) % _sets.Length;
            Texture2D[] textures = _sets[_current];
            for (int plane = 0; plane < textures.Length; plane++)
            {
                if (data[plane] == null || data[plane].Length < _planeBytes[plane])
                    throw new ArgumentException("plane " + plane + " needs " + _planeBytes[plane] + " bytes", "data");
                fixed (byte* pixels = data[plane])
                    textures[plane].SetData((IntPtr)pixels);
            }
        }

        /// <summary>
        /// The textures last filled, one for each plane.
        /// </summary>
        public Texture2D[] GetTextures()
        {
            return _sets[_current];
        }

        public void Dispose()
        {
            foreach (Texture2D[] set in _sets)
                foreach (Texture2D texture in set)
                    texture.Dispose();
        }

        private static int BytesPerPixel(SurfaceFormat format)
        {
            switch (format)
            {
                case SurfaceFormat.Luminance:
                case SurfaceFormat.Alpha:
                    return 1;
                case SurfaceFormat.LuminanceAlpha:
                case SurfaceFormat.Rgb565:
                case SurfaceFormat.Rgba4444:
                case SurfaceFormat.Rgba5551:
                    return 2;
                case SurfaceFormat.Rgb888:
                    return 3;
                case SurfaceFormat.Rgba8888:
                case SurfaceFormat.Bgra8888:
                    return 4;
                default:
                    throw new NotSupportedException(format + " video planes are not supported");
            }
        }
    }
}
