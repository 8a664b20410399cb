// Stand-in for the Android host (Mono.Android): android.os.Binder; a binder in this process hands its interface straight back.
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Binder", DoNotGenerateAcw = true)]
    public class Binder : Java.Lang.Object, IBinder
    {
        IInterface owner;
        string descriptor;

        public void AttachInterface(IInterface owner, string descriptor)
        {
            this.owner = owner;
            this.descriptor = descriptor;
        }

        public IInterface QueryLocalInterface(string descriptor)
        {
            return descriptor == this.descriptor ? owner : null;
        }
    }
}
