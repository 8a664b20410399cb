// Stand-in for the Android host (Mono.Android): android.os.AsyncTask.
using System;
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/AsyncTask", DoNotGenerateAcw = true)]
    public abstract class AsyncTask : Java.Lang.Object
    {
        protected AsyncTask()
        {
        }

        protected AsyncTask(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        protected virtual Java.Lang.Object DoInBackground(params Java.Lang.Object[] native_parms)
        {
            return null;
        }
    }
}
