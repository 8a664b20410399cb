// Stand-in for the Android host (Mono.Android): android.os.Parcelable, an object a Bundle can carry.
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Parcelable", "", "Android.OS.IParcelableInvoker")]
    public interface IParcelable : IJavaObject
    {
    }
}
