// Stand-in for the Android host (Mono.Android): android.graphics.PixelFormat, a surface's format.
namespace Android.Graphics
{
    public enum Format
    {
        Unknown = 0,
        Rgba8888 = 1
    }
}
