// Stand-in for the Android host (Mono.Android): android.text.ClipboardManager, the device's clipboard of text.
using Android.Runtime;

namespace Android.Text
{
    [Register("android/text/ClipboardManager", DoNotGenerateAcw = true)]
    public class ClipboardManager : Java.Lang.Object
    {
        internal ClipboardManager()
        {
        }

        public string Text { get; set; }
    }
}
