using System;

namespace Evtero.Graphics
{
    /// <summary>
    /// A way of drawing: Begin picks and sets up a program on the device for the textures that
    /// are set, End takes it down again. The sprite batch calls them around each batch drawn
    /// with this effect.
    /// </summary>
    public abstract class Effect
    {
        private readonly RenderSupport _renderSupport;
        private readonly Type _type;

        /// <summary>
        /// type is the interface through which the effect's settings are reached.
        /// </summary>
        protected Effect(RenderSupport renderSupport, Type type)
        {
            _renderSupport = renderSupport;
            _type = type;
        }

        public RenderSupport RenderSupport
        {
            get { return _renderSupport; }
        }

        public Type Type
        {
            get { return _type; }
        }

        public IGraphicsDevice Device
        {
            get { return _renderSupport.Device; }
        }

        public abstract void Begin();

        public abstract void End();

        /// <summary>
        /// Whether other draws the same as this; only the same effect does unless overridden.
        /// </summary>
        public virtual bool Equals(Effect other)
        {
            return ReferenceEquals(this, other);
        }

        /// <summary>
        /// The program T made for these defines, shared through the render support.
        /// </summary>
        protected T GetProgram<T>(ulong defines) where T : class, IProgram
        {
            return _renderSupport.GetProgram<T>(defines);
        }
    }
}
