// Stand-in for the Chartboost ad SDK, which this build cannot have: the native activity that shows its ads.
using System;
using Android.App;
using Android.Runtime;

namespace Com.Chartboost.Sdk
{
    [Register("com/chartboost/sdk/ChartboostNativeActivity", DoNotGenerateAcw = true)]
    public abstract class ChartboostNativeActivity : Activity
    {
        internal static IntPtr java_class_handle;

        internal static IntPtr class_ref
        {
            get { return JNIEnv.FindClass("com/chartboost/sdk/ChartboostNativeActivity", ref java_class_handle); }
        }

        protected ChartboostNativeActivity(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        protected abstract string ChartboostAppID { get; }

        protected abstract string ChartboostAppSignature { get; }
    }
}
