namespace Evtero
{
    /// <summary>A drawable component that can be placed in another: it knows its parent.</summary>
    public abstract class ComplexGameComponent : DrawableGameComponent
    {
        protected ComplexGameComponent()
        {
        }

        protected ComplexGameComponent(Game game)
            : base(game)
        {
        }

        /// <summary>Null for a component placed in nothing.</summary>
        public ComplexGameComponent Parent { get; protected internal set; }
    }
}
