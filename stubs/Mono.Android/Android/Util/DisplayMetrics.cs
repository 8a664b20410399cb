// Stand-in for the Android host (Mono.Android): android.util.DisplayMetrics, the size of the screen.
using Android.Runtime;

namespace Android.Util
{
    [Register("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels;
        public int HeightPixels;
        public float Density = 1f;
    }
}
