using System;

namespace Evtero
{
    /// <summary>An axis-aligned rectangle in fractional pixels.</summary>
    public struct RectangleF : IEquatable<RectangleF>
    {
        public float X;
        public float Y;
        public float Width;
        public float Height;

        public RectangleF(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public float Right { get { return X + Width; } }
        public float Bottom { get { return Y + Height; } }

        public bool Contains(float x, float y)
        {
            return x >= X && x < X + Width && y >= Y && y < Y + Height;
        }

        /// <summary>
        /// The axis-aligned bounds, on screen, of a local rectangle drawn at position with the
        /// given origin and 2x2 transform: each corner is moved by -origin, transformed, then
        /// moved by position.
        /// </summary>
        public static void BoundingRectangle(Vector2D position, Vector2D origin, RectangleF local, Matrix2D transform, out RectangleF result)
        {
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            for (int i = 0; i < 4; i++)
            {
                var corner = new Vector2D((i & 1) == 0 ? local.X : local.Right, (i & 2) == 0 ? local.Y : local.Bottom) - origin;
                var p = transform.Transform(corner) + position;
                minX = Math.Min(minX, p.X);
                minY = Math.Min(minY, p.Y);
                maxX = Math.Max(maxX, p.X);
                maxY = Math.Max(maxY, p.Y);
            }
            result = new RectangleF(minX, minY, maxX - minX, maxY - minY);
        }

        public bool Equals(RectangleF other)
        {
            return X == other.X && Y == other.Y && Width == other.Width && Height == other.Height;
        }

        public override bool Equals(object obj)
        {
            return obj is RectangleF && Equals((RectangleF)obj);
        }

        public override int GetHashCode()
        {
            return ((X.GetHashCode() * 397 ^ Y.GetHashCode()) * 397 ^ Width.GetHashCode()) * 397 ^ Height.GetHashCode();
        }

        public override string ToString()
        {
            return "{" + X + ", " + Y + ", " + Width + "x" + Height + "}";
        }

        public static bool operator ==(RectangleF a, RectangleF b) { return a.Equals(b); }
        public static bool operator !=(RectangleF a, RectangleF b) { return !a.Equals(b); }
    }
}
