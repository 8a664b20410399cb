using System;

namespace Evtero
{
    /// <summary>A width and a height in whole pixels.</summary>
    public struct Size : IEquatable<Size>
    {
        public int Width;
        public int Height;

        public static readonly Size Empty = new Size(0, 0);

        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public bool IsZero
        {
            get { return Width == 0 && Height == 0; }
        }

        public Vector2D GetMiddle()
        {
            return new Vector2D(Width / 2f, Height / 2f);
        }

        public bool Equals(Size other)
        {
            return Width == other.Width && Height == other.Height;
        }

        public override bool Equals(object obj)
        {
            return obj is Size && Equals((Size)obj);
        }

        public override int GetHashCode()
        {
            return Width * 397 ^ Height;
        }

        public override string ToString()
        {
            return "{" + Width + "x" + Height + "}";
        }

        public static bool operator ==(Size a, Size b) { return a.Equals(b); }
        public static bool operator !=(Size a, Size b) { return !a.Equals(b); }
        public static Size operator +(Size a, Size b) { return new Size(a.Width + b.Width, a.Height + b.Height); }
        public static Size operator -(Size a, Size b) { return new Size(a.Width - b.Width, a.Height - b.Height); }
    }
}
