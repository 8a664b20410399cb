// Stand-in for the Android host (Mono.Android): android.view.MotionEvent, a touch on the screen.
using Android.Runtime;

namespace Android.Views
{
    [Register("android/view/MotionEvent", DoNotGenerateAcw = true)]
    public sealed class MotionEvent : Java.Lang.Object
    {
    }
}
