/*
 * Wraps a Java class so managed code can build it from a string, an event callback and a JSON
 * object, then call load and reportError on the Java instance. Each managed call looks up a JNI
 * method ID on first use and caches it in a static field. The call then goes through the class
 * handle that class_ref resolves. Java can also reach managed overrides of Load and ReportError
 * through the handler delegates named in the Register attributes. Those handlers turn the raw JNI
 * pointers into the managed peer before calling the virtual method.
 */
using System;

using Android.Runtime;

namespace Com.Galsazo.Utils {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galsazo.utils']/class[@name='AsyncHTTPJSONRequest']"
	[global::Android.Runtime.Register ("com/galsazo/utils/AsyncHTTPJSONRequest", DoNotGenerateAcw=true)]
	public class AsyncHTTPJSONRequest : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galsazo.utils']/class[@name='AsyncHTTPJSONRequest']/field[@name='COMPLETE']"
		[Register ("COMPLETE")]
		public const string Complete = (string) "complete";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galsazo.utils']/class[@name='AsyncHTTPJSONRequest']/field[@name='ERROR']"
		[Register ("ERROR")]
		public const string Error = (string) "error";

		/// <summary>
		/// JNIEnv.FindClass fills this on the first read of class_ref, and later reads reuse the
		/// cached handle.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/galsazo/utils/AsyncHTTPJSONRequest", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where the bound Java class ends. Each method
		/// compares GetType() with ThresholdType to choose between a virtual and a nonvirtual JNI
		/// call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AsyncHTTPJSONRequest); }
		}

		/// <summary>
		/// Wraps an existing Java instance without running any Java constructor; transfer decides
		/// whether the reference is taken over or only shared.
		/// </summary>
		protected AsyncHTTPJSONRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Ljava_lang_String_Lcom_galsazo_events_EventCallback_Lorg_json_JSONObject_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galsazo.utils']/class[@name='AsyncHTTPJSONRequest']/constructor[@name='AsyncHTTPJSONRequest' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.galsazo.events.EventCallback'] and parameter[3][@type='org.json.JSONObject']]"
		[Register (".ctor", "(Ljava/lang/String;Lcom/galsazo/events/EventCallback;Lorg/json/JSONObject;)V", "")]
		public AsyncHTTPJSONRequest (string p0, global::Com.Galsazo.Events.IEventCallback p1, global::Org.Json.JSONObject p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the Java object already exists and only its managed peer is
			// being built, so no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// The Java string is a local reference, and it is deleted in the finally block whether
			// or not construction throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue[] __args = new JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// A managed subclass needs the Java type that belongs to that subclass, so it is
				// created from its managed type and the signature rather than from the base class
				// constructor ID.
				if (GetType () != typeof (AsyncHTTPJSONRequest)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Lcom/galsazo/events/EventCallback;Lorg/json/JSONObject;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Lcom/galsazo/events/EventCallback;Lorg/json/JSONObject;)V", __args);
					return;
				}

				// The constructor ID is cached on the first exact-type construction. The order in
				// __args must match the (String, EventCallback, JSONObject) signature, because JNI
				// matches arguments by position.
				if (id_ctor_Ljava_lang_String_Lcom_galsazo_events_EventCallback_Lorg_json_JSONObject_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Lcom_galsazo_events_EventCallback_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Lcom/galsazo/events/EventCallback;Lorg/json/JSONObject;)V");
				// SetHandle takes over the local reference that StartCreateInstance allocates, and
				// only then does FinishCreateInstance run the Java constructor on it.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Lcom_galsazo_events_EventCallback_Lorg_json_JSONObject_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Lcom_galsazo_events_EventCallback_Lorg_json_JSONObject_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_load;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate that Java invokes for load once, and returns the cached copy on
		/// later requests.
		/// </summary>
		static Delegate GetLoadHandler ()
		{
			if (cb_load == null)
				cb_load = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Load);
			return cb_load;
		}

		/// <summary>
		/// Maps the native receiver to its managed peer without taking ownership, then calls the
		/// virtual Load so any override runs. The result goes back to Java as a new local JNI
		/// reference.
		/// </summary>
		static IntPtr n_Load (IntPtr jnienv, IntPtr native__this)
		{
			AsyncHTTPJSONRequest __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.Utils.AsyncHTTPJSONRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Load ());
		}
#pragma warning restore 0169

		static IntPtr id_load;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.utils']/class[@name='AsyncHTTPJSONRequest']/method[@name='load' and count(parameter)=0]"
		[Register ("load", "()Lcom/galsazo/utils/AsyncHTTPJSONRequest;", "GetLoadHandler")]
		public virtual global::Com.Galsazo.Utils.AsyncHTTPJSONRequest Load ()
		{
			if (id_load == IntPtr.Zero)
				id_load = JNIEnv.GetMethodID (class_ref, "load", "()Lcom/galsazo/utils/AsyncHTTPJSONRequest;");
			try {
				// An exact AsyncHTTPJSONRequest gets a virtual call. A managed subclass calls the
				// Java body nonvirtually, because a virtual call would dispatch back into its own
				// override and recurse. The method ID in that branch is looked up on every call,
				// and GetObject takes ownership of the returned local reference.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Galsazo.Utils.AsyncHTTPJSONRequest> (JNIEnv.CallObjectMethod  (Handle, id_load), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Galsazo.Utils.AsyncHTTPJSONRequest> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "load", "()Lcom/galsazo/utils/AsyncHTTPJSONRequest;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_reportError_I;
#pragma warning disable 0169
		static Delegate GetReportError_IHandler ()
		{
			if (cb_reportError_I == null)
				cb_reportError_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_ReportError_I);
			return cb_reportError_I;
		}

		/// <summary>
		/// Follows the same steps as n_Load for reportError: it looks up the peer and then calls
		/// the virtual ReportError with the raw int.
		/// </summary>
		static void n_ReportError_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			AsyncHTTPJSONRequest __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.Utils.AsyncHTTPJSONRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ReportError (p0);
		}
#pragma warning restore 0169

		static IntPtr id_reportError_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.utils']/class[@name='AsyncHTTPJSONRequest']/method[@name='reportError' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("reportError", "(I)V", "GetReportError_IHandler")]
		public virtual void ReportError (int p0)
		{
			if (id_reportError_I == IntPtr.Zero)
				id_reportError_I = JNIEnv.GetMethodID (class_ref, "reportError", "(I)V");
			try {
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (p0);
				// The int travels unchanged in a one-element argument array, and the call uses the
				// same exact-type dispatch rule as Load.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_reportError_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "reportError", "(I)V"), __args);
			} finally {
			}
		}

	}
}
