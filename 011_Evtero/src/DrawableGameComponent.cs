using System;
using Evtero.Graphics;

namespace Evtero
{
    /// <summary>
    /// A component that is drawn while Visible, in DrawOrder, and holds graphics content from its
    /// initialization to its deinitialization.
    /// </summary>
    public abstract class DrawableGameComponent : GameComponent, IDrawable
    {
        bool visible = true;
        int drawOrder;

        protected DrawableGameComponent()
        {
        }

        protected DrawableGameComponent(Game game)
            : base(game)
        {
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible != value)
                {
                    visible = value;
                    if (VisibleChanged != null)
                        VisibleChanged(this);
                }
            }
        }

        public int DrawOrder
        {
            get { return drawOrder; }
            set
            {
                if (drawOrder != value)
                {
                    drawOrder = value;
                    if (DrawOrderChanged != null)
                        DrawOrderChanged(this);
                }
            }
        }

        public RenderSupport RenderSupport
        {
            get { return Game.RenderSupport; }
        }

        public IGraphicsDevice GraphicsDevice
        {
            get { return Game.GraphicsDevice; }
        }

        public event Action<IDrawable> VisibleChanged;

        public event Action<IDrawable> DrawOrderChanged;

        public override void Initialize()
        {
            if (!IsInitialized)
            {
                LoadComponentGfxContent();
                base.Initialize();
            }
        }

        public override void Deinitialize()
        {
            if (IsInitialized)
            {
                UnloadComponentGfxContent();
                base.Deinitialize();
            }
        }

        protected virtual void LoadComponentGfxContent()
        {
        }

        protected virtual void UnloadComponentGfxContent()
        {
        }

        protected override void RegisterProperties(PropertyMap map)
        {
            map.Register<DrawableGameComponent, bool>("Visible", (o, v) => o.Visible = v, o => o.Visible, true);
            map.Register<DrawableGameComponent, int>("DrawOrder", (o, v) => o.DrawOrder = v, o => o.DrawOrder, 0);
            base.RegisterProperties(map);
        }
    }
}
