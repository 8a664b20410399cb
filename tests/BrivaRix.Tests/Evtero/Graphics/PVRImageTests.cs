using System;
using System.IO;
using Evtero.Graphics;
using Xunit;

namespace BrivaRix.Tests.Evtero.Graphics
{
    public class PVRImageTests
    {
        /// <summary>
        /// A PVR v3 file of a 3x2 RGB565 image with 4 bytes of metadata; the first pixel is red.
        /// </summary>
        static MemoryStream Rgb565File()
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(0x03525650u);            // version
            writer.Write(0u);                     // flags
            writer.Write(0x00626772u);            // channels r, g, b
            writer.Write(0x00050605u);            // bits 5, 6, 5
            writer.Write(0u);                     // colour space
            writer.Write(0u);                     // channel type
            writer.Write(2u);                     // height
            writer.Write(3u);                     // width
            writer.Write(1u);                     // depth
            writer.Write(1u);                     // surfaces
            writer.Write(1u);                     // faces
            writer.Write(1u);                     // mip levels
            writer.Write(4u);                     // metadata size
            writer.Write(new byte[] { 1, 2, 3, 4 });
            writer.Write((ushort)0xF800);
            writer.Write(new byte[10]);
            stream.Position = 0;
            return stream;
        }

        [Fact]
        public void HeaderGivesSizeAndFormat()
        {
            using (var stream = Rgb565File())
            {
                Assert.True(PVRImage.isCompatible(stream));
                stream.Position = 0;
                using (Image image = PVRImage.CreateImage(stream, ImageOption.DefaultImageOption, PVRConversionFlags.None))
                {
                    Assert.Equal(3, image.GetWidth());
                    Assert.Equal(2, image.GetHeight());
                    Assert.Equal(SurfaceFormat.Rgb565, image.GetFormat());
                    Assert.Equal(0xF800, (ushort)System.Runtime.InteropServices.Marshal.ReadInt16(image.GetData()));
                }
            }
        }

        [Fact]
        public void Rgb565IsWidenedToRgba8888WhenAsked()
        {
            using (var stream = Rgb565File())
            using (Image image = PVRImage.CreateImage(stream, ImageOption.DefaultImageOption, PVRConversionFlags.RGB5652RGBA8888))
            {
                Assert.Equal(SurfaceFormat.Rgba8888, image.GetFormat());
                var first = new byte[8];
                System.Runtime.InteropServices.Marshal.Copy(image.GetData(), first, 0, 8);
                Assert.Equal(new byte[] { 255, 0, 0, 255, 0, 0, 0, 255 }, first);
            }
        }

        [Fact]
        public void OtherFilesAreNotTakenForPVR()
        {
            Assert.False(PVRImage.isCompatible(new MemoryStream(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' })));
        }
    }
}
