using System;
using System.Collections.Generic;
using System.Diagnostics;
using Evtero.Content;
using Evtero.Graphics;
using Evtero.Scene;

namespace Evtero
{
    /// <summary>The game, running on the platform that created it.</summary>
    /// <remarks>
    /// A frame is Update, then Draw. Update pulses FramePulsate (what drives actions, state
    /// machines and timers) and then updates the objects of the component manager, bottom first;
    /// Draw renders the render-target pass and then draws those objects, bottom first. Run has the
    /// platform's window run the frames, on the game thread, and its touch panel tell the
    /// component manager of touches.
    /// </remarks>
    public class Game : IFramePulse, IDisposable
    {
        readonly ComponentManager componentManager;
        readonly HashSet<IRenderable> renderTargetPass = new HashSet<IRenderable>();
        RenderSupport renderSupport;
        ContentManager contentManager;
        EffectRegistrator effectRegistrator;
        SpriteBatchManager spriteBatch;
        uint frameUID;
        // Runs while the game runs and is not paused: game time stands still during a pause.
        readonly Stopwatch clock = new Stopwatch();
        TimeSpan lastFrame;
        GameTime frameTime;
        bool running;

        public Game(IPlatform platform)
        {
            Platform = platform;
            TimeMultiplicator = 1;
            componentManager = new ComponentManager(this);
            Static.Game = this;
        }

        public IPlatform Platform { get; private set; }

        public IGraphicsDevice GraphicsDevice
        {
            get { return Platform.GraphicsDevice; }
        }

        public IContentProvidersFactory ContentProvidersFactory
        {
            get { return Platform.ContentProviderFactory; }
        }

        /// <summary>The game's assets, made when first asked for.</summary>
        public ContentManager ContentManager
        {
            get { return contentManager ?? (contentManager = new ContentManager(this)); }
        }

        /// <summary>Made on first use, on the platform's device.</summary>
        public RenderSupport RenderSupport
        {
            get { return renderSupport ?? (renderSupport = new RenderSupport(GraphicsDevice)); }
        }

        /// <summary>Made on first use, with the engine's multi-texture, mask, YUV and colour modulation effects.</summary>
        public EffectRegistrator EffectRegistrator
        {
            get
            {
                if (effectRegistrator == null)
                {
                    effectRegistrator = new EffectRegistrator(RenderSupport);
                    effectRegistrator.Register(typeof(IMultiTexture), r => new MultiTexture(r));
                    effectRegistrator.Register(typeof(IMask), r => new Mask(r));
                    effectRegistrator.Register(typeof(IYUVConversion), r => new YUVConversion(r));
                    effectRegistrator.Register(typeof(IColorModulation), r => new ColorModulation(r));
                }
                return effectRegistrator;
            }
        }

        public IComponentManager ComponentManager
        {
            get { return componentManager; }
        }

        /// <summary>The objects that render into their own target before the frame is drawn.</summary>
        public ICollection<IRenderable> RenderTargetPass
        {
            get { return renderTargetPass; }
        }

        /// <summary>How many times faster than real time the game runs.</summary>
        public int TimeMultiplicator { get; set; }

        public bool IsDisposed { get; private set; }

        public event Action<GameTime> FramePulsate;

        /// <summary>Counts the frames updated, from 1.</summary>
        internal uint FrameUID
        {
            get { return frameUID; }
        }

        public void Update(GameTime time)
        {
            if (TimeMultiplicator != 1)
                time = new GameTime(time.TotalTime, TimeSpan.FromTicks(time.ElapsedTime.Ticks * TimeMultiplicator));
            frameUID++;
            if (FramePulsate != null)
                FramePulsate(time);
            componentManager.Update(time);
        }

        public void Draw(GameTime time)
        {
            var renderables = new IRenderable[renderTargetPass.Count];
            renderTargetPass.CopyTo(renderables);
            for (int i = 0; i < renderables.Length; i++)
                renderables[i].Render(time);

            GraphicsDevice.Clear(Color.Transparent);
            if (spriteBatch == null)
                spriteBatch = new SpriteBatchManager(RenderSupport);
            spriteBatch.Begin();
            componentManager.Draw(time, spriteBatch);
            spriteBatch.End();
        }

        /// <summary>
        /// Starts the frames: each one updates the game, then draws it, with the time since Run
        /// and since the last frame.
        /// </summary>
        public void Run()
        {
            running = true;
            Platform.Window.UpdateFrame += OnUpdateFrame;
            Platform.Window.RenderFrame += OnRenderFrame;
            Platform.TouchPanel.AddListener(componentManager);
            frameTime = new GameTime(TimeSpan.Zero, TimeSpan.Zero);
            clock.Start();
            Platform.Window.Run();
        }

        /// <summary>Stops the frames until Resume.</summary>
        public virtual void Pause()
        {
            Platform.Window.Pause();
            clock.Stop();
        }

        public virtual void Resume()
        {
            clock.Start();
            Platform.Window.Resume();
        }

        void OnUpdateFrame()
        {
            TimeSpan now = clock.Elapsed;
            frameTime = new GameTime(now, now - lastFrame);
            lastFrame = now;
            Update(frameTime);
        }

        void OnRenderFrame()
        {
            Draw(frameTime);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Takes every object off the component manager and disposes it. The game counts as
        /// disposed from the start, so its objects may unload their content on the thread that
        /// disposes it (the activity's, when it is destroyed), not only on the game thread.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;
            IsDisposed = true;
            if (disposing)
            {
                if (running)
                {
                    Platform.Window.UpdateFrame -= OnUpdateFrame;
                    Platform.Window.RenderFrame -= OnRenderFrame;
                    Platform.TouchPanel.RemoveListener(componentManager);
                    running = false;
                }
                while (componentManager.RemoveTop(ComponentRemoveMode.Dispose) != null)
                {
                }
            }
            if (Static.Game == this)
                Static.Game = null;
        }
    }
}
