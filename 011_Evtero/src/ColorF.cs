using System;

namespace Evtero
{
    /// <summary>A colour with red, green, blue and alpha channels from 0 to 1, as shaders take it.</summary>
    public struct ColorF : IEquatable<ColorF>
    {
        public float R;
        public float G;
        public float B;
        public float A;

        public ColorF(float r, float g, float b, float a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public bool Equals(ColorF other)
        {
            return R == other.R && G == other.G && B == other.B && A == other.A;
        }

        public override bool Equals(object obj)
        {
            return obj is ColorF && Equals((ColorF)obj);
        }

        public override int GetHashCode()
        {
            return ((R.GetHashCode() * 397 ^ G.GetHashCode()) * 397 ^ B.GetHashCode()) * 397 ^ A.GetHashCode();
        }
    }
}
