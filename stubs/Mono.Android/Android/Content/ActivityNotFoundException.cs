// Stand-in for the Android host (Mono.Android): android.content.ActivityNotFoundException, thrown when no activity on the device handles an intent.
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/ActivityNotFoundException", DoNotGenerateAcw = true)]
    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException(string name) : base(name)
        {
        }
    }
}
