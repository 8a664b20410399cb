using Evtero;
using Evtero.Actions;
using Evtero.Scene;

namespace MinigameEngine.Infrastructure.Executor.CustomAction
{
    /// <summary>
    /// Action to move on local position.
    /// </summary>
    public class MoveToPosition : InterpolateAction<Vector2D>
    {
        private SceneObject source;
        private Vector2D dest;

        /// <summary>
        /// Creates action to move on local position.
        /// </summary>
        /// <param name="source">Source action.</param>
        /// <param name="dest">Local destiny.</param>
        public MoveToPosition(SceneObject source, Vector2D dest)
        {
            this.source = source;
            this.dest = dest;
            // Each interpolated value is written straight to the source's position.
            this.ValueChange += (obj) => this.source.Model.Position = obj;
        }

        /// <summary>
        /// Default start.
        /// </summary>
        public override void Begin()
        {
            // The start is taken at Begin, so the move begins from wherever earlier actions left
            // the source.
            this.StartValue = this.source.Model.Position;
            base.Begin();
        }

        /// <summary>
        /// End value.
        /// </summary>
        /// <param name="elapsedtime">Elapsedtime.</param>
        /// <param name="lastupdatetime">The last update time.</param>
        protected override void Update(float elapsedtime, float lastupdatetime)
        {
            // EndValue is set before every base update; dest is never changed after construction
            // in this class.
            this.EndValue = dest;
            base.Update(elapsedtime, lastupdatetime);
        }
    }
}
