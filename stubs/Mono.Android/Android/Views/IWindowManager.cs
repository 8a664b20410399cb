// Stand-in for the Android host (Mono.Android): android.view.WindowManager, the screen windows are shown on.
using Android.Runtime;

namespace Android.Views
{
    [Register("android/view/WindowManager", "", "Android.Views.IWindowManagerInvoker")]
    public interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
    }
}
