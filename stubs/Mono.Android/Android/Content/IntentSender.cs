// Stand-in for the Android host (Mono.Android): android.content.IntentSender, what a PendingIntent starts.
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/IntentSender", DoNotGenerateAcw = true)]
    public sealed class IntentSender : Java.Lang.Object
    {
        internal IntentSender(Intent intent)
        {
            Intent = intent;
        }

        internal Intent Intent { get; private set; }
    }
}
