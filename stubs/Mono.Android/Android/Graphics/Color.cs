// Stand-in for the Android host (Mono.Android): Android.Graphics.Color, an ARGB colour.
namespace Android.Graphics
{
    public struct Color
    {
        public static readonly Color Transparent = new Color(0, 0, 0, 0);

        public Color(int r, int g, int b, int a)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
        public byte A { get; }

        public static Color Argb(int alpha, int red, int green, int blue)
        {
            return new Color(red, green, blue, alpha);
        }
    }
}
