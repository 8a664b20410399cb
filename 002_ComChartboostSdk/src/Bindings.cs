/*
 * Gives managed code access to the Java implementations of ChartboostActivity's app ID and
 * signature getters, wrapping an existing Java object handle. Each getter looks up its JNI method
 * ID once, caches it in a static field, calls it on Handle and converts the returned Java string
 * to a managed string.
 */
using System;
using Android.Runtime;

namespace Com.Chartboost.Sdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.chartboost.sdk']/class[@name='ChartboostActivity']"
	[global::Android.Runtime.Register ("com/chartboost/sdk/ChartboostActivity", DoNotGenerateAcw=true)]
	internal class ChartboostActivityInvoker : global::Com.Chartboost.Sdk.ChartboostActivity {

		/// <summary>
		/// Wraps an existing Java object; transfer tells the base class how to treat ownership of
		/// that reference.
		/// </summary>
		public ChartboostActivityInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		static IntPtr id_getChartboostAppID;
		protected unsafe override global::System.Type ThresholdType {
			get { return typeof (ChartboostActivityInvoker); }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.chartboost.sdk']/class[@name='ChartboostActivity']/method[@name='getChartboostAppID' and count(parameter)=0]"
		protected override unsafe global::System.String ChartboostAppID {
			[global::Android.Runtime.Register ("getChartboostAppID", "()Ljava/lang/String;", "GetGetChartboostAppIDHandler")]
			get {
				// The lookup happens on first access only; the cached ID is shared by every
				// instance.
				if (id_getChartboostAppID == IntPtr.Zero)
					id_getChartboostAppID = JNIEnv.GetMethodID (class_ref, "getChartboostAppID", "()Ljava/lang/String;");
				// TransferLocalRef lets GetString take over and release the local reference
				// returned by the call.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getChartboostAppID), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getChartboostAppSignature;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.chartboost.sdk']/class[@name='ChartboostActivity']/method[@name='getChartboostAppSignature' and count(parameter)=0]"
		protected override unsafe global::System.String ChartboostAppSignature {
			[global::Android.Runtime.Register ("getChartboostAppSignature", "()Ljava/lang/String;", "GetGetChartboostAppSignatureHandler")]
			get {
				// Same lazy, shared caching as the app ID getter.
				if (id_getChartboostAppSignature == IntPtr.Zero)
					id_getChartboostAppSignature = JNIEnv.GetMethodID (class_ref, "getChartboostAppSignature", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getChartboostAppSignature), JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
