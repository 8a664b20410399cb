// Stand-in for the Android host (Mono.Android): android.app.Service; a bound service hands its binder to whoever binds to it.
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/Service", DoNotGenerateAcw = true)]
    public abstract class Service : Context
    {
        public abstract IBinder OnBind(Intent intent);
    }
}
