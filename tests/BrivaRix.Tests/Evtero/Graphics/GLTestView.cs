using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Android.App;
using Evtero;
using Evtero.Graphics;
using Evtero.Internal.OpenGL;
using OpenTK;
using OpenTK.Graphics.ES20;
using OpenTK.Platform.Android;
using Xunit;

namespace BrivaRix.Tests.Evtero.Graphics
{
    /// <summary>
    /// A game view (the host stand-in's, a real GL window under X) that is also the device's
    /// adapter, as GLTestView and AndroidGraphicsAdapter are together; work handed to Invoke runs on
    /// its GL thread at the next frame.
    /// </summary>
    public sealed class GLTestView : AndroidGameView, IOpenGLGraphicsAdapter, IDisposable
    {
        const int Size = 64;
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        readonly ConcurrentQueue<Action> work = new ConcurrentQueue<Action>();
        readonly TaskCompletionSource<Exception> ready = new TaskCompletionSource<Exception>();

        public event Action AdapterReady;
        public event Action AdapterLost;
        public event Action<DisplayMode> DisplayModeChange;
        public event Action BeginFrame;
        public event Action SwappingBuffers;

        public GLTestView() : base(new Activity())
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                throw new InvalidOperationException(
                    "these tests draw with OpenGL and need an X display: set DISPLAY (.ci/run starts Xvfb on :99)");
            Holder.SetFixedSize(Size, Size);
            Device = new OpenGL20GraphicsDevice(this);
            Run(60);
            if (!ready.Task.Wait(Timeout))
                throw new TimeoutException("the GL view did not start");
            if (ready.Task.Result != null)
                throw new InvalidOperationException("no OpenGL context: " + ready.Task.Result.Message, ready.Task.Result);
        }

        internal OpenGL20GraphicsDevice Device { get; }

        /// <summary>
        /// Updates the game by elapsed, draws it into a cleared width x height render target and
        /// reads it back, row y as drawing row y; call it on the GL thread.
        /// </summary>
        public unsafe byte[] DrawFrame(Game game, TimeSpan elapsed, int width, int height)
        {
            var target = Device.CreateRenderTarget<RenderTarget2D>(width, height, true);
            Device.SetRenderTarget(target);
            Device.ViewPort = new Rectangle(0, 0, width, height);
            Device.CoordinateSystem = new Rectangle(0, height, width, -height);
            var time = new GameTime(TimeSpan.Zero, elapsed);
            game.Update(time);
            game.Draw(time);
            var pixels = new byte[width * height * 4];
            fixed (byte* result = pixels)
                GL.ReadPixels(0, 0, width, height, All.Rgba, All.UnsignedByte, (IntPtr)result);
            Device.SetRenderTarget(null);
            target.Dispose();
            return pixels;
        }

        /// <summary>The red, green, blue and alpha of pixel (x, y) of a frame width pixels wide.</summary>
        public static byte[] Pixel(byte[] pixels, int width, int x, int y)
        {
            var pixel = new byte[4];
            Array.Copy(pixels, (y * width + x) * 4, pixel, 0, 4);
            return pixel;
        }

        public RenderingApi RenderingApi => RenderingApi.OpenGLES2;
        public global::Evtero.Size ScreenSize => new global::Evtero.Size(Size, Size);
        public float ScreenRefreshRate => 60f;
        public DisplayMode CurrentDisplayMode { get; private set; }
        public int FrameBufferId => 0;

        public T Invoke<T>(Func<T> job)
        {
            var done = new TaskCompletionSource<T>();
            work.Enqueue(() =>
            {
                try { done.SetResult(job()); }
                catch (Exception e) { done.SetException(e); }
            });
            if (!((IAsyncResult)done.Task).AsyncWaitHandle.WaitOne(Timeout))
                throw new TimeoutException("the GL thread did not run the job");
            return done.Task.GetAwaiter().GetResult();
        }

        protected override void CreateFrameBuffer()
        {
            try
            {
                base.CreateFrameBuffer();
            }
            catch (Exception e)
            {
                ready.TrySetResult(e);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            if (ready.Task.IsCompleted)
                return;
            CurrentDisplayMode = new DisplayMode(Size, Size, ScreenOrientation.PortraitUp);
            AdapterReady?.Invoke();
            ready.TrySetResult(null);
        }

        protected override void OnRenderFrame(FrameEventArgs e)
        {
            while (work.TryDequeue(out Action job))
                job();
            base.OnRenderFrame(e);
        }

        void IDisposable.Dispose()
        {
            Device.Dispose();
            Dispose();
        }
    }

    [CollectionDefinition("GL")]
    public sealed class GLCollection : ICollectionFixture<GLTestView>
    {
    }
}
