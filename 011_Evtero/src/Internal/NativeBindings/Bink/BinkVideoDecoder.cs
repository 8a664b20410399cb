// Stand-in for the decoder over RAD Game Tools' Bink library, a proprietary native codec that
// can't be had here. It reads the Bink file header (the "BIK" or "KB2" signature, frame count,
// frame size, frame rate, alpha flag) and describes the stream from it, but decodes no frames.
using System;
using System.IO;
using System.Text;
using Evtero.Video;

namespace Evtero.Internal.NativeBindings.Bink
{
    public class BinkVideoDecoder : IVideoDecoder
    {
        // The header: signature and version (4 bytes), then little-endian 32-bit words: file
        // size less 8, frame count, largest frame size, frame count again, width, height, frame
        // rate dividend and divider, video flags.
        private const int HeaderSize = 40;
        private const int AlphaFlag = 0x00100000;

        private readonly Stream _stream;
        private readonly VideoDescriptionYUV _description;

        /// <summary>
        /// Whether the stream starts with a Bink signature; reads from the stream's position.
        /// </summary>
        public static bool IsCompatible(Stream stream)
        {
            var signature = new byte[3];
            if (stream.Read(signature, 0, 3) != 3)
                return false;
            string text = Encoding.ASCII.GetString(signature);
            return text == "BIK" || text == "KB2";
        }

        /// <summary>
        /// Reads the header from the stream's position; the decoder keeps the stream and disposes
        /// it with itself.
        /// </summary>
        public BinkVideoDecoder(Stream stream)
        {
            var reader = new BinaryReader(stream, Encoding.ASCII, true);
            byte[] header = reader.ReadBytes(HeaderSize);
            if (header.Length < HeaderSize || !IsCompatible(new MemoryStream(header)))
                throw new InvalidDataException("not a Bink video");

            int frames = BitConverter.ToInt32(header, 8);
            int width = BitConverter.ToInt32(header, 20);
            int height = BitConverter.ToInt32(header, 24);
            int rateDividend = BitConverter.ToInt32(header, 28);
            int rateDivider = BitConverter.ToInt32(header, 32);
            bool alpha = (BitConverter.ToInt32(header, 36) & AlphaFlag) != 0;
            if (frames < 0 || width <= 0 || height <= 0 || rateDividend <= 0 || rateDivider <= 0)
                throw new InvalidDataException("the Bink header is damaged");

            // Bink pictures are YUV 4:2:0: U and V of half the size, rounded up.
            var uvSize = new Size((width + 1) / 2, (height + 1) / 2);
            _description = new VideoDescriptionYUV
            {
                FrameWidth = width,
                FrameHeight = height,
                TotalFrames = frames,
                FrameRate = (float)rateDividend / rateDivider,
                Alpha = alpha,
                FrameBufferSize = new Size(width, height),
                UBufferSize = uvSize,
                VBufferSize = uvSize,
                ABufferSize = alpha ? new Size(width, height) : Size.Empty,
                UVTexCoordScale = new Vector2D(1, 1)
            };
            _stream = stream;
        }

        public VideoDescription Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Always null: the stand-in has no codec.
        /// </summary>
        public VideoFrameRaw DecodeFrame(int FrameNumber)
        {
            return null;
        }

        public void Dispose()
        {
            _stream.Dispose();
        }
    }
}
