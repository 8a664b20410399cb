using System;

namespace Evtero
{
    /// <summary>A point or offset on the 2D plane.</summary>
    public struct Vector2D : IEquatable<Vector2D>
    {
        public float X;
        public float Y;

        public static readonly Vector2D Zero = new Vector2D(0f, 0f);
        public static readonly Vector2D One = new Vector2D(1f, 1f);

        public Vector2D(float x, float y)
        {
            X = x;
            Y = y;
        }

        public static Vector2D LinearInterpolation(Vector2D from, Vector2D to, float amount)
        {
            return new Vector2D(from.X + (to.X - from.X) * amount, from.Y + (to.Y - from.Y) * amount);
        }

        public bool Equals(Vector2D other)
        {
            return X == other.X && Y == other.Y;
        }

        public override bool Equals(object obj)
        {
            return obj is Vector2D && Equals((Vector2D)obj);
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() * 397 ^ Y.GetHashCode();
        }

        public override string ToString()
        {
            return "{" + X + ", " + Y + "}";
        }

        public static bool operator ==(Vector2D a, Vector2D b) { return a.Equals(b); }
        public static bool operator !=(Vector2D a, Vector2D b) { return !a.Equals(b); }
        public static Vector2D operator +(Vector2D a, Vector2D b) { return new Vector2D(a.X + b.X, a.Y + b.Y); }
        public static Vector2D operator -(Vector2D a, Vector2D b) { return new Vector2D(a.X - b.X, a.Y - b.Y); }
        public static Vector2D operator -(Vector2D a) { return new Vector2D(-a.X, -a.Y); }
        public static Vector2D operator *(Vector2D a, Vector2D b) { return new Vector2D(a.X * b.X, a.Y * b.Y); }
        public static Vector2D operator *(Vector2D a, float s) { return new Vector2D(a.X * s, a.Y * s); }
        public static Vector2D operator *(float s, Vector2D a) { return new Vector2D(a.X * s, a.Y * s); }
        public static Vector2D operator /(Vector2D a, float s) { return new Vector2D(a.X / s, a.Y / s); }
    }
}
