using System;
using BrivaRix.Tests.Evtero.Core;
using BrivaRix.Tests.Evtero.Graphics;
using global::Evtero;
using global::Evtero.Actions;
using global::Evtero.Graphics;
using global::Evtero.Video;
using OpenTK.Graphics.ES20;
using Xunit;

namespace BrivaRix.Tests.Evtero.Video
{
    [Collection("GL")]
    public class VideoPlayerTests
    {
        readonly GLTestView view;
        readonly FrameClock clock = new FrameClock();
        readonly VideoPlayer player;
        bool done;

        public VideoPlayerTests(GLTestView view)
        {
            this.view = view;
            player = new VideoPlayer(new TestPlatform { GraphicsDevice = view.Device }, clock.Pulse) { VideoDecoder = new PlanesDecoder() };
            player.Done += () => done = true;
        }

        [Fact]
        public void VideoActionShowsTheDecodedFramesInTimeUntilThePlayerIsDone()
        {
            var activator = new ActionActivator(clock.Pulse, new VideoAction(player));
            activator.Start();
            // The first frame after Start counts no time.
            clock.Frame(500);
            Texture2D firstY = view.Invoke(() => player.CurrentFrame.FrameTexture);
            Assert.Equal((0, PlanesDecoder.Y(0)), Shown());

            clock.Frame(40);
            Assert.Equal((1, PlanesDecoder.Y(1)), Shown());
            // The frame before keeps its textures while the next is uploaded.
            Assert.Equal(PlanesDecoder.Y(0), view.Invoke(() => Luminance(firstY)));

            clock.Frame(40);
            Assert.Equal((2, PlanesDecoder.Y(2)), Shown());
            Assert.False(done);
            Assert.True(activator.Started);

            clock.Frame(40);
            Assert.True(done);
            Assert.False(activator.Started);
            Assert.Equal((2, PlanesDecoder.Y(2)), Shown());
            view.Invoke(() => { player.Dispose(); return 0; });
        }

        [Fact]
        public void LoopingPlayerGoesOnFromTheFirstFrameAndIsNeverDone()
        {
            player.Loop = true;
            player.Start(1);
            clock.Frame(40);
            clock.Frame(40);
            Assert.Equal((2, PlanesDecoder.Y(2)), Shown());

            clock.Frame(80);
            Assert.Equal((1, PlanesDecoder.Y(1)), Shown());
            Assert.False(done);
            view.Invoke(() => { player.Dispose(); return 0; });
        }

        (int, byte) Shown()
        {
            return view.Invoke(() =>
            {
                VideoFrame frame = player.CurrentFrame;
                return (frame.FrameNumber, Luminance(frame.FrameTexture));
            });
        }

        /// <summary>
        /// Draws the one-byte texture into a 1x1 render target and reads the grey back.
        /// </summary>
        unsafe byte Luminance(Texture2D texture)
        {
            var device = view.Device;
            var batch = new SpriteBatchManager(new RenderSupport(device));
            var target = device.CreateRenderTarget<RenderTarget2D>(1, 1, true);
            device.SetRenderTarget(target);
            device.ViewPort = new Rectangle(0, 0, 1, 1);
            device.CoordinateSystem = new Rectangle(0, 1, 1, -1);
            device.Clear(default(Color));
            batch.Begin();
            batch.Draw(texture, new RectangleF(0, 0, 1, 1));
            batch.End();
            var pixel = new byte[4];
            fixed (byte* result = pixel)
                GL.ReadPixels(0, 0, 1, 1, All.Rgba, All.UnsignedByte, (IntPtr)result);
            device.SetRenderTarget(null);
            target.Dispose();
            return pixel[0];
        }

        /// <summary>
        /// Three 4x2 YUV frames at 25 a second, frame n a plain grey Y(n).
        /// </summary>
        sealed class PlanesDecoder : IVideoDecoder
        {
            public static byte Y(int frame) => (byte)(40 + 80 * frame);

            public VideoDescription Description { get; } = new VideoDescriptionYUV
            {
                FrameWidth = 4,
                FrameHeight = 2,
                TotalFrames = 3,
                FrameRate = 25,
                FrameBufferSize = new Size(4, 2),
                UBufferSize = new Size(2, 1),
                VBufferSize = new Size(2, 1),
                UVTexCoordScale = new Vector2D(1, 1)
            };

            public VideoFrameRaw DecodeFrame(int frameNumber) => new VideoFrameYUVRaw
            {
                FrameNumber = frameNumber,
                FrameBuffer = Plane(8, Y(frameNumber)),
                UBuffer = Plane(2, 128),
                VBuffer = Plane(2, 128)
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
    }

}
