// Stand-in for the Android host (Mono.Android): android.app.ProgressDialog, a spinner with a message.
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/ProgressDialog", DoNotGenerateAcw = true)]
    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context)
        {
        }
    }
}
