// Stand-in for the Android host (Mono.Android): android.graphics.Rect.
using Android.Runtime;

namespace Android.Graphics
{
    [Register("android/graphics/Rect", DoNotGenerateAcw = true)]
    public sealed class Rect : Java.Lang.Object
    {
    }
}
