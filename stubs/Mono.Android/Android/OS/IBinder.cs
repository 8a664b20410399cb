// Stand-in for the Android host (Mono.Android): android.os.IBinder.
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/IBinder", "", "Android.OS.IBinderInvoker")]
    public interface IBinder : IJavaObject
    {
        IInterface QueryLocalInterface(string descriptor);
    }
}
