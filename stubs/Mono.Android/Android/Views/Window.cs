// Stand-in for the Android host (Mono.Android): android.view.Window; its features and flags change nothing on this host.
using Android.Runtime;

namespace Android.Views
{
    [Register("android/view/Window", DoNotGenerateAcw = true)]
    public class Window : Java.Lang.Object
    {
        public bool RequestFeature(WindowFeatures featureId)
        {
            return true;
        }

        public void AddFlags(WindowManagerFlags flags)
        {
        }

        public void ClearFlags(WindowManagerFlags flags)
        {
        }
    }
}
