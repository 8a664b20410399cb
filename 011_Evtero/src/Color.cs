using System;

namespace Evtero
{
    /// <summary>A colour with 8-bit red, green, blue and alpha channels.</summary>
    public struct Color : IEquatable<Color>
    {
        public byte R;
        public byte G;
        public byte B;
        public byte A;

        public static readonly Color Transparent = new Color(0, 0, 0, 0);
        public static readonly Color White = new Color(255, 255, 255, 255);
        public static readonly Color Yellow = new Color(255, 255, 0, 255);

        private Color(byte r, byte g, byte b, byte a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public Color(int r, int g, int b, int a)
            : this(ToByte(r), ToByte(g), ToByte(b), ToByte(a))
        {
        }

        static byte ToByte(float value)
        {
            return (byte)(value < 0f ? 0f : value > 255f ? 255f : value);
        }

        public static Color LinearInterpolation(Color from, Color to, float amount)
        {
            return new Color(ToByte(from.R + (to.R - from.R) * amount), ToByte(from.G + (to.G - from.G) * amount),
                             ToByte(from.B + (to.B - from.B) * amount), ToByte(from.A + (to.A - from.A) * amount));
        }

        public bool Equals(Color other)
        {
            return R == other.R && G == other.G && B == other.B && A == other.A;
        }

        public override bool Equals(object obj)
        {
            return obj is Color && Equals((Color)obj);
        }

        public override int GetHashCode()
        {
            return R << 24 | G << 16 | B << 8 | A;
        }

        public override string ToString()
        {
            return "{R:" + R + " G:" + G + " B:" + B + " A:" + A + "}";
        }

        public static bool operator ==(Color a, Color b) { return a.Equals(b); }
        public static bool operator !=(Color a, Color b) { return !a.Equals(b); }

        /// <summary>Modulates every channel, alpha included, as a tint by a colour does.</summary>
        public static Color operator *(Color c, Color d)
        {
            return new Color((byte)(c.R * d.R / 255), (byte)(c.G * d.G / 255), (byte)(c.B * d.B / 255), (byte)(c.A * d.A / 255));
        }

        public static Color operator *(Color c, float s)
        {
            return new Color(ToByte(c.R * s), ToByte(c.G * s), ToByte(c.B * s), ToByte(c.A * s));
        }
    }
}
