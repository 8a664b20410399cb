using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Evtero.Android.Content;
using Evtero.Graphics;
using Evtero.Internal.NativeBindings.Bink;
using Xunit;

namespace BrivaRix.Tests.Evtero.Android
{
    public class AndroidContentTests
    {
        /// <summary>A 2x1 PNG: opaque red, then green at half alpha.</summary>
        static readonly byte[] Png = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAIAAAABCAYAAAD0In+KAAAAD0lEQVR4nGP4z8DwHwgbABB5A359Y87XAAAAAElFTkSuQmCC");

        [Fact]
        public void ImagesGoToTheBitmapDecoderAndBinkVideosToBink()
        {
            var factory = new AndroidContentProviderFactory();

            using (Image image = factory.GetImageProvider().Decode(new MemoryStream(Png), ImageOption.DefaultImageOption))
            {
                Assert.Equal((2, 1, SurfaceFormat.Rgba8888), (image.GetWidth(), image.GetHeight(), image.GetFormat()));
                Assert.True(image.PremultipliedAlpha);
                var pixels = new byte[8];
                Marshal.Copy(image.GetData(), pixels, 0, 8);
                Assert.Equal(new byte[] { 255, 0, 0, 255, 0, 128, 0, 128 }, pixels);
            }

            var bink = new MemoryStream();
            var writer = new BinaryWriter(bink);
            writer.Write(Encoding.ASCII.GetBytes("BIKi"));
            foreach (int word in new[] { 992, 90, 500, 90, 320, 240, 30, 1, 0, 0 })
                writer.Write(word);
            Assert.IsType<BinkVideoDecoder>(factory.GetVideoDecoder(bink));
            Assert.Null(factory.GetVideoDecoder(new MemoryStream(Png)));
        }
    }
}
