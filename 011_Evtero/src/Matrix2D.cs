using System;

namespace Evtero
{
    /// <summary>
    /// The linear part of a 2D transform, a 2x2 matrix acting on column vectors:
    /// x' = A*x + B*y, y' = C*x + D*y. Translation is kept apart, as a position.
    /// </summary>
    public struct Matrix2D : IEquatable<Matrix2D>
    {
        public float A;
        public float B;
        public float C;
        public float D;

        public static readonly Matrix2D Identity = new Matrix2D(1f, 0f, 0f, 1f);

        public Matrix2D(float a, float b, float c, float d)
        {
            A = a;
            B = b;
            C = c;
            D = d;
        }

        /// <summary>Scale, then skew, then rotate by angle (radians).</summary>
        public static Matrix2D CreateTransform(Vector2D scale, float angle, Vector2D skew)
        {
            var cos = (float)Math.Cos(angle);
            var sin = (float)Math.Sin(angle);
            var rotation = new Matrix2D(cos, -sin, sin, cos);
            var shear = new Matrix2D(1f, (float)Math.Tan(skew.X), (float)Math.Tan(skew.Y), 1f);
            var scaling = new Matrix2D(scale.X, 0f, 0f, scale.Y);
            return rotation * shear * scaling;
        }

        public Vector2D Transform(Vector2D v)
        {
            return new Vector2D(A * v.X + B * v.Y, C * v.X + D * v.Y);
        }

        public Matrix2D Invert()
        {
            var det = A * D - B * C;
            return det == 0f ? Identity : new Matrix2D(D / det, -B / det, -C / det, A / det);
        }

        public static Matrix2D operator *(Matrix2D m, Matrix2D n)
        {
            return new Matrix2D(m.A * n.A + m.B * n.C, m.A * n.B + m.B * n.D,
                                m.C * n.A + m.D * n.C, m.C * n.B + m.D * n.D);
        }

        public bool Equals(Matrix2D other)
        {
            return A == other.A && B == other.B && C == other.C && D == other.D;
        }

        public override bool Equals(object obj)
        {
            return obj is Matrix2D && Equals((Matrix2D)obj);
        }

        public override int GetHashCode()
        {
            return ((A.GetHashCode() * 397 ^ B.GetHashCode()) * 397 ^ C.GetHashCode()) * 397 ^ D.GetHashCode();
        }
    }
}
