// Stand-in for the Android host (Mono.Android): android.view.inputmethod.InputMethodManager. This host
// has no soft keyboard, so there is never one to hide.
using Android.OS;
using Android.Runtime;

namespace Android.Views.InputMethods
{
    [Register("android/view/inputmethod/InputMethodManager", DoNotGenerateAcw = true)]
    public sealed class InputMethodManager : Java.Lang.Object
    {
        /// <summary>Hides the soft keyboard of the window; true if one was shown.</summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            return false;
        }
    }
}
