using System;
using System.IO;
using System.Reflection;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.Video;
using BrivaRix.Tests.Evtero.Graphics;
using Xunit;

namespace BrivaRix.Tests.Evtero.Android
{
    [Collection("GL")]
    public class YuvVideoTests
    {
        readonly GLTestView view;

        public YuvVideoTests(GLTestView view)
        {
            this.view = view;
        }

        [Fact]
        public void AYuvFrameIsDrawnInColourThroughTheGamesConversionEffect()
        {
            byte[] pixel = view.Invoke(() =>
            {
                var game = new Game(new TestPlatform { GraphicsDevice = view.Device, DefaultGraphicsAdapter = view, ContentProviderFactory = new YuvFactory() });
                var video = new VideoSpriteSceneObject(game, NamedStreams.Create()) { VideoName = "clip" };
                game.ComponentManager.Add(video);
                byte[] drawn = Frame(game);
                game.Dispose();
                return drawn;
            });

            // Y 128, U 128, V 255: R = Y + 1.402 (V - 0.5), G = Y - 0.344 (U - 0.5) - 0.714 (V - 0.5),
            // B = Y + 1.772 (U - 0.5); a grey pixel would mean the planes were not combined.
            var expected = new byte[] { 255, 37, 129, 255 };
            for (int i = 0; i < 4; i++)
                Assert.True(Math.Abs(expected[i] - pixel[i]) <= 2, $"got {string.Join(",", pixel)}");
        }

        /// <summary>Draws a frame into a 4x2 render target and reads its first pixel.</summary>
        byte[] Frame(Game game)
        {
            return GLTestView.Pixel(view.DrawFrame(game, TimeSpan.FromMilliseconds(16), 4, 2), 4, 0, 0);
        }

        /// <summary>The platform's content factory, whose video decoder makes one 4x2 YUV frame.</summary>
        sealed class YuvFactory : ContentProviderFactory
        {
            public override IVideoDecoder GetVideoDecoder(Stream ms) => new OneFrame();
        }

        sealed class OneFrame : IVideoDecoder
        {
            public VideoDescription Description { get; } = new VideoDescriptionYUV
            {
                FrameWidth = 4,
                FrameHeight = 2,
                TotalFrames = 1,
                FrameRate = 25,
                FrameBufferSize = new Size(4, 2),
                UBufferSize = new Size(2, 1),
                VBufferSize = new Size(2, 1),
                UVTexCoordScale = new Vector2D(1, 1)
            };

            public VideoFrameRaw DecodeFrame(int frameNumber) => new VideoFrameYUVRaw
            {
                FrameNumber = frameNumber,
                FrameBuffer = Plane(8, 128),
                UBuffer = Plane(2, 128),
                VBuffer = Plane(2, 255)
            };

            static byte[] Plane(int length, byte value)
            {
                var plane = new byte[length];
                Array.Fill(plane, value);
                return plane;
            }

            public void Dispose()
            {
            }
        }


        /// <summary>Content whose every name opens an empty stream.</summary>
        public class NamedStreams : DispatchProxy
        {
            public static IContentManager Create() => Create<IContentManager, NamedStreams>();

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                return targetMethod.Name == "OpenStream" ? new MemoryStream() : null;
            }
        }
    }
}
