// Stand-in for OpenTK.Platform.Android.AndroidGameView (Xamarin.Android's OpenTK): a view with an
// OpenGL ES context and a frame loop. Here it is built on OpenTK 2.0's GameWindow: a real window
// with a real OpenGL context (Mesa under Xvfb; OpenTK 2.0 makes no ES context on Linux, but its ES20
// calls work on the desktop context it makes for version 2.0).
// One difference: OpenTK 2.0 picks the X visual itself and takes one without a stencil buffer, so
// the window's frame buffer has none (render targets have their own).
// The GL thread plays Android's part. It starts when the view's window is shown (the activity's
// first resume) or at Run(fps), whichever comes first: the surface is created, then
// CreateFrameBuffer, OnLoad and OnResize run; from Run on, OnUpdateFrame and OnRenderFrame run once
// per tick while the view is not paused. Disposing the view ends the loop: OnUnload runs, the
// window closes and the surface is destroyed.
using System;
using System.Diagnostics;
using System.Threading;
using Android.Content;
using Android.Graphics;
using Android.Views;
using OpenTK.Graphics;

namespace OpenTK.Platform.Android
{
    public class AndroidGameView : View, ISurfaceHolderCallback
    {
        const int DefaultWidth = 800;
        const int DefaultHeight = 480;

        readonly GameViewSurfaceHolder holder = new GameViewSurfaceHolder();
        GameWindow window;
        Thread loop;
        // Held by the GL thread while it runs a frame.
        readonly object frame = new object();
        long periodTicks = TimeSpan.FromSeconds(1.0 / 60).Ticks;
        volatile bool running;
        volatile bool paused;
        volatile bool stopping;

        public event EventHandler<FrameEventArgs> UpdateFrame;
        public event EventHandler<FrameEventArgs> RenderFrame;

        /// <summary>
        /// Host side: raised on the GL thread once the view's window is made, before it loads; its
        /// input and close events come on that thread while the view runs.
        /// </summary>
        public event Action<INativeWindow> WindowCreated;

        public AndroidGameView(Context context) : base(context)
        {
            ContextRenderingApi = GLVersion.ES2;
        }

        public ISurfaceHolder Holder
        {
            get { return holder; }
        }

        public GLVersion ContextRenderingApi { get; set; }

        /// <summary>The pixel format CreateFrameBuffer asks for; null lets the window choose.</summary>
        public GraphicsMode GraphicsMode { get; set; }

        public System.Drawing.Size Size
        {
            get { return new System.Drawing.Size(Width, Height); }
        }

        public int Width
        {
            get { return window != null ? window.Width : holder.FixedWidth; }
        }

        public int Height
        {
            get { return window != null ? window.Height : holder.FixedHeight; }
        }

        /// <summary>
        /// Makes the window and its context, current on the calling thread. The size is the
        /// holder's fixed size, or 800x480 when none was set. Throws when the context can't be made.
        /// </summary>
        protected virtual void CreateFrameBuffer()
        {
            if (ContextRenderingApi != GLVersion.ES2)
                throw new NotSupportedException("only OpenGL ES 2.0 is offered");
            int width = holder.FixedWidth > 0 ? holder.FixedWidth : DefaultWidth;
            int height = holder.FixedHeight > 0 ? holder.FixedHeight : DefaultHeight;
            window = new GameWindow(width, height, GraphicsMode ?? GraphicsMode.Default, "Evtero",
                GameWindowFlags.FixedWindow, DisplayDevice.Default, 2, 0, GraphicsContextFlags.Default);
            window.Visible = true;
            window.MakeCurrent();
        }

        protected virtual void OnLoad(EventArgs e)
        {
        }

        protected virtual void OnUnload(EventArgs e)
        {
        }

        protected virtual void OnResize(EventArgs e)
        {
        }

        protected virtual void OnUpdateFrame(FrameEventArgs e)
        {
            if (UpdateFrame != null)
                UpdateFrame(this, e);
        }

        protected virtual void OnRenderFrame(FrameEventArgs e)
        {
            if (RenderFrame != null)
                RenderFrame(this, e);
        }

        public void MakeCurrent()
        {
            window.MakeCurrent();
        }

        public virtual void SwapBuffers()
        {
            window.SwapBuffers();
        }

        /// <summary>Starts the frame ticks, updatesPerSecond times a second (and the GL thread if need be).</summary>
        public void Run(double updatesPerSecond)
        {
            Interlocked.Exchange(ref periodTicks, TimeSpan.FromSeconds(1.0 / updatesPerSecond).Ticks);
            running = true;
            StartLoop();
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            StartLoop();
        }

        void StartLoop()
        {
            lock (holder)
            {
                if (loop != null || stopping)
                    return;
                loop = new Thread(Loop) { IsBackground = true, Name = "GL" };
                loop.Start();
            }
        }

        /// <summary>
        /// Stops the frame ticks. As Android's GL view, it returns once the GL thread is out of the
        /// frame it may be in, so no frame runs after it.
        /// </summary>
        public void Pause()
        {
            paused = true;
            if (Thread.CurrentThread != loop)
            {
                lock (frame)
                {
                }
            }
        }

        public void Resume()
        {
            paused = false;
        }

        public void SurfaceCreated(ISurfaceHolder holder)
        {
            this.holder.Surface.IsValid = true;
        }

        public void SurfaceChanged(ISurfaceHolder holder, Format format, int width, int height)
        {
            OnResize(EventArgs.Empty);
        }

        public void SurfaceDestroyed(ISurfaceHolder holder)
        {
            this.holder.Surface.IsValid = false;
        }

        void Loop()
        {
            SurfaceCreated(holder);
            CreateFrameBuffer();
            if (window != null && WindowCreated != null)
                WindowCreated(window);
            OnLoad(EventArgs.Empty);
            OnResize(EventArgs.Empty);

            var clock = Stopwatch.StartNew();
            TimeSpan last = clock.Elapsed;
            TimeSpan next = last;
            while (!stopping)
            {
                if (window != null)
                    window.ProcessEvents();
                lock (frame)
                {
                    if (running && !paused)
                    {
                        TimeSpan now = clock.Elapsed;
                        var args = new FrameEventArgs((now - last).TotalSeconds);
                        last = now;
                        OnUpdateFrame(args);
                        OnRenderFrame(args);
                    }
                }
                next += TimeSpan.FromTicks(Interlocked.Read(ref periodTicks));
                TimeSpan wait = next - clock.Elapsed;
                if (wait > TimeSpan.Zero)
                    Thread.Sleep(wait);
                else
                    next = clock.Elapsed;
            }

            OnUnload(EventArgs.Empty);
            if (window != null)
            {
                window.Dispose();
                window = null;
            }
            SurfaceDestroyed(holder);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Thread thread;
                lock (holder)
                {
                    stopping = true;
                    thread = loop;
                    loop = null;
                }
                if (thread != null && Thread.CurrentThread != thread)
                    thread.Join();
            }
            base.Dispose(disposing);
        }
    }
}
