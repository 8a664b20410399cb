/*
 * Lets managed code create and drive a Java broadcast receiver class through JNI. The public
 * constructor builds the Java object with its no-argument constructor and takes ownership of the
 * returned reference, while the internal constructor wraps an object that already exists.
 * OnReceive forwards the context and intent to the Java onReceive method, whose ID, like the
 * constructor's, is looked up once and kept in a static field.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Analytics.Tracking.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='CampaignTrackingReceiver']"
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/CampaignTrackingReceiver", DoNotGenerateAcw=true)]
	public sealed class CampaignTrackingReceiver : global::Android.Content.BroadcastReceiver {
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/CampaignTrackingReceiver", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CampaignTrackingReceiver); }
		}
		
		internal CampaignTrackingReceiver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {}

		static IntPtr id_ctor;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='CampaignTrackingReceiver']/constructor[@name='CampaignTrackingReceiver' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public CampaignTrackingReceiver () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already attached, so no second one is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed type other than this one, the Java object is built from that type's
			// own Java class via CreateInstance.
			if (GetType () != typeof (CampaignTrackingReceiver)) {
				SetHandle (
						JNIEnv.CreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// TransferLocalRef lets the wrapper take over the new object's local reference.
			SetHandle (
					JNIEnv.NewObject (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_onReceive_Landroid_content_Context_Landroid_content_Intent_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='CampaignTrackingReceiver']/method[@name='onReceive' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V", "")]
		public override unsafe void OnReceive (global::Android.Content.Context p0, global::Android.Content.Intent p1)
		{
			if (id_onReceive_Landroid_content_Context_Landroid_content_Intent_ == IntPtr.Zero)
				id_onReceive_Landroid_content_Context_Landroid_content_Intent_ = JNIEnv.GetMethodID (class_ref, "onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V");
			// Passes each argument as its Java reference and calls onReceive on this wrapper's
			// Java object.
			JNIEnv.CallVoidMethod  (Handle, id_onReceive_Landroid_content_Context_Landroid_content_Intent_, new JValue (p0), new JValue (p1));
		}

	}
}
