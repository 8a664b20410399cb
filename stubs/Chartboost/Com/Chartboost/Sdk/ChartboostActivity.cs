// Stand-in for the Chartboost ad SDK, which this build cannot have: the activity that shows its ads.
using System;
using Android.App;
using Android.Runtime;

namespace Com.Chartboost.Sdk
{
    [Register("com/chartboost/sdk/ChartboostActivity", DoNotGenerateAcw = true)]
    public abstract class ChartboostActivity : Activity
    {
        internal static IntPtr java_class_handle;

        internal static IntPtr class_ref
        {
            get { return JNIEnv.FindClass("com/chartboost/sdk/ChartboostActivity", ref java_class_handle); }
        }

        protected ChartboostActivity(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        protected abstract string ChartboostAppID { get; }

        protected abstract string ChartboostAppSignature { get; }
    }
}
