/*
 * Exposes a Java ChartboostNativeActivity object to managed code by forwarding its two string
 * getters to the Java methods through JNI, caching each method ID in a static field on first use.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Com.Chartboost.Sdk
{
	[global::Android.Runtime.Register ("com/chartboost/sdk/ChartboostNativeActivity", DoNotGenerateAcw=true)]
	internal class ChartboostNativeActivityInvoker : ChartboostNativeActivity
	{
		/// <summary>
		/// Zero until the first read of ChartboostAppID, then reused for every instance.
		/// </summary>
		static IntPtr id_getChartboostAppID;
		static IntPtr id_getChartboostAppSignature;

		/// <summary>
		/// Wraps an existing Java object handle; transfer says how ownership of that reference is
		/// taken.
		/// </summary>
		public ChartboostNativeActivityInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
		
		
		protected override Type ThresholdType {
			get { return typeof (ChartboostNativeActivityInvoker); }
		}
		protected override string ChartboostAppID {
			[global::Android.Runtime.Register ("getChartboostAppID", "()Ljava/lang/String;", "GetGetChartboostAppIDHandler")]
			get {
				if (id_getChartboostAppID == IntPtr.Zero)
					id_getChartboostAppID = JNIEnv.GetMethodID (class_ref, "getChartboostAppID", "()Ljava/lang/String;");
				// TransferLocalRef lets GetString release the local reference returned by
				// CallObjectMethod after converting it.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getChartboostAppID), JniHandleOwnership.TransferLocalRef);
			}
		}
		protected override string ChartboostAppSignature {
			[global::Android.Runtime.Register ("getChartboostAppSignature", "()Ljava/lang/String;", "GetGetChartboostAppSignatureHandler")]
			get {
				// Same lazy lookup as ChartboostAppID, against its own cached ID.
				if (id_getChartboostAppSignature == IntPtr.Zero)
					id_getChartboostAppSignature = JNIEnv.GetMethodID (class_ref, "getChartboostAppSignature", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getChartboostAppSignature), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
