// Stand-in for the Android host (Mono.Android): android.view.KeyEvent.
using Android.Runtime;

namespace Android.Views
{
    [Register("android/view/KeyEvent", DoNotGenerateAcw = true)]
    public class KeyEvent : Java.Lang.Object
    {
        public KeyEventFlags Flags { get; set; }
    }
}
