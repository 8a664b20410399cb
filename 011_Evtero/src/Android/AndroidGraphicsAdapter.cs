/*
 * Bridges a GLView to the engine's OpenGL adapter interface by forwarding the view's surface and
 * frame events as adapter events. SetView must be called before any event fires or any member that
 * touches the view is used, since only SetView assigns the view field. Each framebuffer creation,
 * orientation change or resize rebuilds current_mode from the view before the matching event is
 * raised, so handlers reading CurrentDisplayMode see the new value. The screen size is taken once,
 * in the constructor, from the activity's display metrics.
 */
using System;
using Evtero;
using Evtero.Graphics;
using Evtero.Internal.OpenGL;
using Android.Content;

namespace Evtero.Android
{
    internal sealed class AndroidGraphicsAdapter : IOpenGLGraphicsAdapter
    {
        private Size screen_size;
        private DisplayMode current_mode;
        private GLView view;

        public event Action AdapterReady;
        public event Action AdapterLost;
        public event Action<DisplayMode> DisplayModeChange;
        public event Action BeginFrame;
        public event Action SwappingBuffers;

        /// <summary>
        /// Reads the display metrics for the current configuration orientation; any orientation
        /// other than Landscape or Portrait leaves screen_size at its default value.
        /// </summary>
        public AndroidGraphicsAdapter(AndroidActivity activity)
        {
            switch (activity.Resources.Configuration.Orientation)
            {
                case global::Android.Content.Res.Orientation.Landscape:
                    screen_size.Width = activity.Resources.DisplayMetrics.HeightPixels;
                    screen_size.Height = activity.Resources.DisplayMetrics.WidthPixels;
                    break;
                case global::Android.Content.Res.Orientation.Portrait:
                    screen_size.Width = activity.Resources.DisplayMetrics.WidthPixels;
                    screen_size.Height = activity.Resources.DisplayMetrics.HeightPixels;
                    break;
            }
        }

        /// <summary>
        /// Subscribes one handler per view event; calling this twice subscribes the handlers again,
        /// so each view event would then be forwarded twice.
        /// </summary>
        public void SetView(GLView view)
        {
            this.view = view;
            view.FrameBufferChanged += new Action(OnFrameBufferChanged);
            view.OrientationChanged += new Action<ScreenOrientation>(OnOrientationChanged);
            view.FrameBufferCreated += new Action(OnFrameBufferCreated);
            view.FrameBufferDestroyed += new Action(OnFrameBufferDestroyed);
            view.BeginFrame += new Action(OnBeginFrame);
            view.SwappingBuffers += new Action(OnBufferSwapped);
        }

        /// <summary>
        /// Captures the mode before AdapterReady so a ready handler can read CurrentDisplayMode
        /// straight away.
        /// </summary>
        private void OnFrameBufferCreated()
        {
            current_mode = new DisplayMode(view.Size.Width, view.Size.Height, view.ScreenOrientation);
            if (AdapterReady != null)
                AdapterReady();
        }

        private void OnFrameBufferDestroyed()
        {
            if (AdapterLost != null)
                AdapterLost();
        }

        /// <summary>
        /// Uses the orientation the view passes in; the view sets its own field before raising the
        /// event, so this matches view.ScreenOrientation.
        /// </summary>
        private void OnOrientationChanged(ScreenOrientation orientation)
        {
            current_mode = new DisplayMode(view.Width, view.Height, orientation);
            if (DisplayModeChange != null)
                DisplayModeChange(current_mode);
        }

        private void OnFrameBufferChanged()
        {
            current_mode = new DisplayMode(view.Width, view.Height, view.ScreenOrientation);
            if (DisplayModeChange != null)
                DisplayModeChange(current_mode);
        }

        private void OnBeginFrame()
        {
            if (BeginFrame != null)
                BeginFrame();
        }

        private void OnBufferSwapped()
        {
            if (SwappingBuffers != null)
                SwappingBuffers();
        }

        /// <summary>
        /// Zero names the default framebuffer of the current context, so rendering targets the
        /// view's surface.
        /// </summary>
        public int FrameBufferId
        {
            get { return 0; }
        }

        /// <summary>
        /// Both paths give OpenGLES2, the only API GLView can create a context for, so every
        /// context version reported by the view maps to OpenGLES2.
        /// </summary>
        public RenderingApi RenderingApi
        {
            get
            {
                RenderingApi api = RenderingApi.OpenGLES2;
                OpenTK.Graphics.GLVersion version = view.ContextRenderingApi;
                switch (version)
                {
                    case OpenTK.Graphics.GLVersion.ES2:
                        api = RenderingApi.OpenGLES2;
                        break;
                }
                return api;
            }
        }

        public Size ScreenSize
        {
            get { return screen_size; }
        }

        /// <summary>
        /// Fixed value; the display is not queried.
        /// </summary>
        public float ScreenRefreshRate
        {
            get { return 60f; }
        }

        /// <summary>
        /// Holds its default value until the view first reports a created framebuffer, an
        /// orientation change or a resize.
        /// </summary>
        public DisplayMode CurrentDisplayMode
        {
            get { return current_mode; }
        }

        /// <summary>
        /// Makes the view's context current first so the swap acts on it from the calling thread;
        /// the view's own SwapBuffers then raises SwappingBuffers, which this adapter forwards.
        /// </summary>
        public void SwapBuffers()
        {
            this.view.MakeCurrent();
            this.view.SwapBuffers();
        }

        public void Dispose()
        {
            this.view.Dispose();
        }
    }
}
