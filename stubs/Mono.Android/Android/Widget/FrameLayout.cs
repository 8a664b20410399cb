// Stand-in for the Android host (Mono.Android): android.widget.FrameLayout.
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    [Register("android/widget/FrameLayout", DoNotGenerateAcw = true)]
    public class FrameLayout : View
    {
        public FrameLayout(Context context) : base(context)
        {
        }
    }
}
