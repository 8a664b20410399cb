/*
 * Provides the Android OpenGL ES surface view that the graphics adapter listens to. The
 * constructor turns the requested engine orientation into an Android activity orientation and
 * fixes the surface and measured size to the requested display mode. Context creation tries a
 * series of graphics modes until one works, and throws if none does. Lifecycle, resize,
 * configuration and per-frame overrides raise the view's events, but framebuffer creation and
 * frame events are raised only while the surface is valid. Key events go to an optional listener
 * before the input method sees them.
 */
using System;
using OpenTK;
using OpenTK.Graphics;
using Evtero;
using Evtero.Graphics;
using Evtero.Android.Input;
using OpenTK.Platform.Android;
using Android.Content;
using Android.Views;
using Android.Graphics;
using Orientation = Android.Content.Res.Orientation;

namespace Evtero.Android
{
    public sealed class GLView : AndroidGameView, IKeyEventListenerHolder, ISurfaceHolderCallback
    {
        /// <summary>
        /// The API requested at construction; Auto is resolved to OpenGL ES 2 when the framebuffer
        /// is created.
        /// </summary>
        private RenderingApi api;
        private ScreenOrientation orientation;
        /// <summary>
        /// Reported by OnMeasure whatever the parent offers, so the view keeps the requested size.
        /// </summary>
        private int measuredWidth;
        private int measuredHeight;
        public event Action FrameBufferCreated;
        public event Action FrameBufferDestroyed;
        public event Action FrameBufferChanged;
        public event Action<ScreenOrientation> OrientationChanged;
        public event Action BeginFrame;
        public event Action SwappingBuffers;

        public GLView(AndroidActivity activity, PlatformInitOptions options)
            : base(activity)
        {
            this.api = options.RenderingApi;
            // Engine orientations that match no case leave the activity's requested orientation
            // unchanged.
            switch (options.DisplayMode.Orientation)
            {
                case ScreenOrientation.LandscapeLeft:
                    activity.RequestedOrientation = global::Android.Content.PM.ScreenOrientation.Landscape;
                    break;
                case ScreenOrientation.LandscapeRight:
                    activity.RequestedOrientation = global::Android.Content.PM.ScreenOrientation.ReverseLandscape;
                    break;
                case ScreenOrientation.LandscapeSensor:
                    activity.RequestedOrientation = global::Android.Content.PM.ScreenOrientation.SensorLandscape;
                    break;
                case ScreenOrientation.PortraitUp:
                    activity.RequestedOrientation = global::Android.Content.PM.ScreenOrientation.Portrait;
                    break;
                case ScreenOrientation.PortraitDown:
                    activity.RequestedOrientation = global::Android.Content.PM.ScreenOrientation.ReversePortrait;
                    break;
                case ScreenOrientation.PortraitSensor:
                    activity.RequestedOrientation = global::Android.Content.PM.ScreenOrientation.SensorPortrait;
                    break;
                case ScreenOrientation.All:
                    activity.RequestedOrientation = global::Android.Content.PM.ScreenOrientation.Sensor;
                    break;
            }

            this.measuredWidth = options.DisplayMode.Width;
            this.measuredHeight = options.DisplayMode.Height;
            this.orientation = options.DisplayMode.Orientation;

            // Pins the surface buffer to the requested resolution, independent of the view's
            // on-screen size.
            this.Holder.SetFixedSize(
                options.DisplayMode.Width,
                options.DisplayMode.Height);

            this.Focusable = true;
            this.FocusableInTouchMode = true;
        }

        public IKeyEventListener KeyListener { get; set; }

        /// <summary>
        /// Android reports only landscape or portrait here, so a reversed landscape is still
        /// recorded as LandscapeLeft and a reversed portrait as PortraitUp. The field is set before
        /// the event so handlers reading ScreenOrientation see the new value.
        /// </summary>
        protected override void OnConfigurationChanged(global::Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            switch (newConfig.Orientation)
            {
                case Orientation.Landscape:
                    orientation = ScreenOrientation.LandscapeLeft;
                    break;
                case Orientation.Portrait:
                    orientation = ScreenOrientation.PortraitUp;
                    break;
                default:
                    orientation = ScreenOrientation.Unsupported;
                    break;
            }

            if (OrientationChanged != null)
                OrientationChanged(this.ScreenOrientation);
        }

        public ScreenOrientation ScreenOrientation
        {
            get { return orientation; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // FrameBufferCreated is raised only when the surface is valid, so the adapter gets no
            // ready signal for a load without a usable surface.
            if (this.Holder.Surface.IsValid)
            {
                if (FrameBufferCreated != null)
                    FrameBufferCreated();
            }
        }

        protected override void OnUnload(EventArgs e)
        {
            base.OnUnload(e);

            if (FrameBufferDestroyed != null)
                FrameBufferDestroyed();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (FrameBufferChanged != null)
                FrameBufferChanged();
        }

        /// <summary>
        /// With no valid surface this returns without creating anything and without throwing.
        /// </summary>
        protected override void CreateFrameBuffer()
        {
            if (this.Holder.Surface.IsValid)
            {
                bool result = false;

                // Auto means no API was requested, so OpenGL ES 2 is the default.
                if(api == RenderingApi.Auto)
                    result = CreateFrameBuffer(RenderingApi.OpenGLES2);
                else
                    result = CreateFrameBuffer(api);

                // Every mode failed or the API is not OpenGL ES 2; for example, requesting any API
                // other than Auto or OpenGLES2 makes all seven attempts return false and ends
                // here.
                if (!result)
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Tries colour formats 24, 16 and 32 with the second mode argument at 0, then the same
        /// three with it at 16, and finally a null mode. The first attempt that succeeds stops the
        /// chain; false is returned only if all seven fail.
        /// </summary>
        private bool CreateFrameBuffer(RenderingApi api)
        {
            bool result = false;

            result = CreateFrameBuffer(api, new AndroidGraphicsMode(new ColorFormat( 24), 0, 8, 0, 0, false));
            if (!result)
            {
                result = CreateFrameBuffer(api, new AndroidGraphicsMode(new ColorFormat( 16), 0, 8, 0, 0, false));
                if (!result)
                {
                    result = CreateFrameBuffer(api, new AndroidGraphicsMode(new ColorFormat( 32), 0, 8, 0, 0, false));
                    if (!result)
                    {
                        result = CreateFrameBuffer(api, new AndroidGraphicsMode(new ColorFormat( 24), 16, 8, 0, 0, false));
                        if (!result)
                        {
                            result = CreateFrameBuffer(api, new AndroidGraphicsMode(new ColorFormat( 16), 16, 8, 0, 0, false));
                            if (!result)
                            {
                                result = CreateFrameBuffer(api, new AndroidGraphicsMode(new ColorFormat( 32), 16, 8, 0, 0, false));
                                if (!result)
                                {
                                    result = CreateFrameBuffer(api, null);
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Any exception, including the NotSupportedException thrown for an API other than
        /// OpenGLES2 and any failure inside the base creation, is swallowed and reported as false
        /// so the caller can try the next mode.
        /// </summary>
        private bool CreateFrameBuffer(RenderingApi api, GraphicsMode graphicsMode)
        {
            bool result = false;

            try
            {
                if (api == RenderingApi.OpenGLES2)
                    this.ContextRenderingApi = GLVersion.ES2;
                else
                    throw new NotSupportedException();

                this.GraphicsMode = graphicsMode;

                base.CreateFrameBuffer();

                result = true;
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// BeginFrame fires before the base update runs its handlers, and only while the surface is
        /// valid.
        /// </summary>
        protected override void OnUpdateFrame(FrameEventArgs e)
        {
            if (this.Holder.Surface.IsValid)
            {
                if (BeginFrame != null)
                    BeginFrame();
                base.OnUpdateFrame(e);
            }
        }

        /// <summary>
        /// The context is made current before the base render handlers draw, and the overridden
        /// SwapBuffers then presents the frame and raises SwappingBuffers.
        /// </summary>
        protected override void OnRenderFrame(FrameEventArgs args)
        {
            if (this.Holder.Surface.IsValid)
            {
                MakeCurrent();
                base.OnRenderFrame(args);
                SwapBuffers();
            }
        }

        /// <summary>
        /// SwappingBuffers is raised after the base swap has returned, so listeners run once the
        /// frame has been handed off.
        /// </summary>
        public override void SwapBuffers()
        {
            base.SwapBuffers();
            if (this.SwappingBuffers != null)
                this.SwappingBuffers();
        }

        /// <summary>
        /// A null holder is ignored rather than passed to the base class.
        /// </summary>
        public void SurfaceChanged(ISurfaceHolder holder, Format f, int w, int h)
        {
            if (holder != null)
            {
                base.SurfaceChanged(holder, f, w, h);
            }
        }

        /// <summary>
        /// The measure specs are ignored, so layout always gets the size from the construction
        /// options.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.SetMeasuredDimension(this.measuredWidth, this.measuredHeight);
        }

        /// <summary>
        /// A listener that handles the key consumes it before the input method does; otherwise the
        /// key goes to the base handling.
        /// </summary>
        public override bool OnKeyPreIme(Keycode keyCode, KeyEvent e)
        {
            if (this.KeyListener != null && this.KeyListener.HandleKeyEvent(e))
                return true;

            return base.OnKeyPreIme(keyCode, e);
        }
    }
}
