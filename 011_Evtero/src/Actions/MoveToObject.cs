/*
 * Moves a source scene object toward a destination object by interpolating the source model's
 * Position, which the ValueChange handler writes back on each change; the start is read from that
 * Position at Begin.
 */
using OpenTK.Input;
using Evtero.Scene;

namespace Evtero.Actions
{
    public class MoveToObject : InterpolateAction<Vector2D>
    {
        SceneObject source;
        SceneObject dest;

        public MoveToObject(SceneObject source,SceneObject dest)
        {
            this.source = source;
            this.dest = dest;

            this.ValueChange += (obj) => { this.source.Model.Position = obj; };
        }

        public override void Begin()
        {

            this.StartValue = source.Model.Position;
            base.Begin();
        }
        protected override void Update(float elapsedtime, float lastupdatetime)
        {
            // Recomputed every step and converted into the source parent's local space, so the
            // move follows a destination that is itself moving.
            EndValue = ((SceneObject)source.Parent).TransformWorldToLocal(dest.Model.worldPosition);
            base.Update(elapsedtime, lastupdatetime);
        }
    }
}
