// Stand-in for the Android host (Mono.Android): android.view.Surface, the buffer a view draws on.
using Android.Runtime;

namespace Android.Views
{
    [Register("android/view/Surface", DoNotGenerateAcw = true)]
    public class Surface : Java.Lang.Object
    {
        /// <summary>True while the surface exists: between its creation and its destruction.</summary>
        public bool IsValid { get; internal set; }
    }
}
