using Evtero;
using Evtero.Actions;
using Evtero.Scene;

namespace MinigameEngine.Infrastructure.Executor.CustomAction
{
    /// <summary>
    /// Action to rotate scene object to another scene object position.
    /// </summary>
    public class RotateToObject : InterpolateAction<Vector2D>
    {
        private readonly SceneObject _source;
        private readonly SceneObject _destination;

        /// <summary>
        /// Creates action to rotate scene object positions.
        /// </summary>
        /// <param name="source">Source action.</param>
        /// <param name="destination">Destination scene object for rotation.</param>
        public RotateToObject(SceneObject source, SceneObject destination)
        {
            this._source = source;
            this._destination = destination;
            // The same angle is written to both skew components.
            this.ValueChange += (obj) => this._source.Model.Skew = obj;
        }

        /// <summary>
        /// Default start.
        /// </summary>
        public override void Begin()
        {
            this.StartValue = this._source.Model.Skew;

            // The angle comes from the horizontal offset over the vertical offset. Example: source
            // (0,0), destination (10,10): aux1 = 10, aux2 = -10, atan(-1) gives -45 degrees.
            var aux1 = -(this._source.Model.Position.X - this._destination.Model.Position.X);
            var aux2 = this._source.Model.Position.Y - this._destination.Model.Position.Y;

            // Atan keeps the result between -90 and 90 degrees; the int cast truncates toward
            // zero, so 45.9 becomes 45.
            int angle = (int)(System.Math.Atan(aux1 / aux2) * (180 / System.Math.PI));

            this.EndValue = new Vector2D(angle, angle);

            base.Begin();
        }
    }
}
