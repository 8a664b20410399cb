using System;
using Evtero.Graphics;

namespace Evtero.Scene
{
    /// <summary>
    /// Where and how a scene object is drawn: its own parameters, and the world ones that
    /// CalculateWorldParams combines with its parent's. Position is the point of the parent that
    /// the object's origin is put on, in the parent's space, whose (0, 0) is the parent's top left
    /// corner; Angle is in degrees; Color tints, alpha included, and tints the children too.
    /// </summary>
    /// <remarks>
    /// The lowercase fields are for drawing and for code that sets a value without marking the
    /// model dirty: size and origin hold the Size and Origin themselves.
    /// </remarks>
    public class SceneObjectModel : IModel
    {
        [Flags]
        public enum DirtyFlags
        {
            None = 0,
            /// <summary>Size, origin or colour changed.</summary>
            General = 1,
            /// <summary>Position, scale, angle or skew changed.</summary>
            Transform = 2
        }

        Vector2D position;
        Vector2D scale = Vector2D.One;
        float angle;
        Vector2D skew;
        Color color = Color.White;
        HAlignment hPositionAlignment;
        VAlignment vPositionAlignment;

        public Size size;
        public Vector2D origin;
        public Vector2D worldPosition;
        public Matrix2D worldTransform = Matrix2D.Identity;
        public Color worldColor = Color.White;
        /// <summary>The object's own rectangle, (0, 0) to its size.</summary>
        public RectangleF boundingRect;

        public DirtyFlags Dirty = DirtyFlags.General | DirtyFlags.Transform;

        public Vector2D Position
        {
            get { return position; }
            set { position = value; Dirty |= DirtyFlags.Transform; }
        }

        public Size Size
        {
            get { return size; }
            set { size = value; AlignOrigin(); Dirty |= DirtyFlags.General; }
        }

        /// <summary>
        /// Where on the object its Position falls across: with an alignment the origin follows the
        /// size (Center keeps it in the middle, Right on the right edge); None leaves Origin as set.
        /// </summary>
        public HAlignment HPositionAlignment
        {
            get { return hPositionAlignment; }
            set { hPositionAlignment = value; AlignOrigin(); Dirty |= DirtyFlags.General; }
        }

        /// <summary>As HPositionAlignment, down the object.</summary>
        public VAlignment VPositionAlignment
        {
            get { return vPositionAlignment; }
            set { vPositionAlignment = value; AlignOrigin(); Dirty |= DirtyFlags.General; }
        }

        public Vector2D Origin
        {
            get { return origin; }
            set { origin = value; Dirty |= DirtyFlags.General; }
        }

        public Vector2D Scale
        {
            get { return scale; }
            set { scale = value; Dirty |= DirtyFlags.Transform; }
        }

        public float Angle
        {
            get { return angle; }
            set { angle = value; Dirty |= DirtyFlags.Transform; }
        }

        public Vector2D Skew
        {
            get { return skew; }
            set { skew = value; Dirty |= DirtyFlags.Transform; }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; Dirty |= DirtyFlags.General; }
        }

        /// <summary>Where the origin is on screen, as of the last calculation.</summary>
        public Vector2D WorldPosition
        {
            get { return worldPosition; }
        }

        /// <summary>Scale, angle and skew on screen, as of the last calculation.</summary>
        public Matrix2D WorldTransform
        {
            get { return worldTransform; }
        }

        void AlignOrigin()
        {
            float x = origin.X, y = origin.Y;
            if (hPositionAlignment == HAlignment.Left) x = 0f;
            else if (hPositionAlignment == HAlignment.Center) x = size.Width * 0.5f;
            else if (hPositionAlignment == HAlignment.Right) x = size.Width;
            if (vPositionAlignment == VAlignment.Top) y = 0f;
            else if (vPositionAlignment == VAlignment.Center) y = size.Height * 0.5f;
            else if (vPositionAlignment == VAlignment.Bottom) y = size.Height;
            origin = new Vector2D(x, y);
        }

        /// <summary>Combines this model with the parent's world parameters; null for no parent.</summary>
        public void CalculateWorldParams(SceneObjectModel parent)
        {
            var local = Matrix2D.CreateTransform(scale, angle * (float)Math.PI / 180f, skew);
            if (parent == null)
            {
                worldPosition = position;
                worldTransform = local;
                worldColor = color;
            }
            else
            {
                worldPosition = parent.worldPosition + parent.worldTransform.Transform(position - parent.origin);
                worldTransform = parent.worldTransform * local;
                worldColor = parent.worldColor * color;
            }
            boundingRect = new RectangleF(0f, 0f, size.Width, size.Height);
        }
    }
}
