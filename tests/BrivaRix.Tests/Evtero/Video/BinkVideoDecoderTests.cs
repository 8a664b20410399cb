using System.IO;
using System.Text;
using global::Evtero;
using global::Evtero.Internal.NativeBindings.Bink;
using global::Evtero.Video;
using Xunit;

namespace BrivaRix.Tests.Evtero.Video
{
    public class BinkVideoDecoderTests
    {
        [Fact]
        public void BinkStandInDescribesTheStreamFromItsHeaderAndDecodesNoFrames()
        {
            var file = new MemoryStream();
            var writer = new BinaryWriter(file);
            writer.Write(Encoding.ASCII.GetBytes("BIKi"));
            // File size less 8, frames, largest frame, frames, width, height, 30000/1001 frames a
            // second, the alpha flag, no audio tracks.
            foreach (int word in new[] { 992, 90, 500, 90, 320, 241, 30000, 1001, 0x00100000, 0 })
                writer.Write(word);

            file.Position = 0;
            Assert.True(BinkVideoDecoder.IsCompatible(file));
            file.Position = 0;
            var decoder = new BinkVideoDecoder(file);

            var description = Assert.IsType<VideoDescriptionYUV>(decoder.Description);
            Assert.Equal((320, 241, 90), (description.FrameWidth, description.FrameHeight, description.TotalFrames));
            Assert.Equal(29.97f, description.FrameRate, 0.01f);
            Assert.True(description.Alpha);
            Assert.Equal(new Size(160, 121), description.UBufferSize);
            Assert.Null(decoder.DecodeFrame(0));
            Assert.False(BinkVideoDecoder.IsCompatible(new MemoryStream(Encoding.ASCII.GetBytes("RIFF"))));
        }
    }
}
