/*
 * Wraps a Java class built around a OneRewardPopup that exposes closePopup, passData and
 * setAsComplete. Managed calls use JNI method IDs cached in static fields. Each call chooses a
 * virtual or nonvirtual JNI call by comparing the runtime type with ThresholdType. The n_ handlers
 * let Java reach managed overrides of the same three methods by mapping the native receiver to its
 * managed peer. For passData, the handler also copies the Java string into a managed string. The
 * public constructor creates the Java object, while the protected one only wraps an existing
 * reference.
 */
using System;
using System.Text;

using Android.Runtime;

namespace Com.Galsazo.One.Reward.Popup {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galsazo.one.reward.popup']/class[@name='JSInterface']"
	[global::Android.Runtime.Register ("com/galsazo/one/reward/popup/JSInterface", DoNotGenerateAcw=true)]
	public class JSInterface : global::Java.Lang.Object {

		/// <summary>
		/// Holds the cached class handle, which JNIEnv.FindClass fills on the first read of
		/// class_ref.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/galsazo/one/reward/popup/JSInterface", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (JSInterface); }
		}

		/// <summary>
		/// Wraps an existing Java object without calling a Java constructor; transfer decides
		/// whether the reference is taken over.
		/// </summary>
		protected JSInterface (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Lcom_galsazo_one_reward_popup_OneRewardPopup_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galsazo.one.reward.popup']/class[@name='JSInterface']/constructor[@name='JSInterface' and count(parameter)=1 and parameter[1][@type='com.galsazo.one.reward.popup.OneRewardPopup']]"
		[Register (".ctor", "(Lcom/galsazo/one/reward/popup/OneRewardPopup;)V", "")]
		public JSInterface (global::Com.Galsazo.One.Reward.Popup.OneRewardPopup p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java-created object is only getting its managed peer, so no
			// second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The popup is passed as its Java reference in a one-element array. No local
				// string references are created here, unlike the constructors that take strings.
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (p0);
				// A managed subclass is created as its own Java type from the managed type and the
				// signature; only the exact class uses the cached constructor ID.
				if (GetType () != typeof (JSInterface)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/galsazo/one/reward/popup/OneRewardPopup;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/galsazo/one/reward/popup/OneRewardPopup;)V", __args);
					return;
				}

				if (id_ctor_Lcom_galsazo_one_reward_popup_OneRewardPopup_ == IntPtr.Zero)
					id_ctor_Lcom_galsazo_one_reward_popup_OneRewardPopup_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/galsazo/one/reward/popup/OneRewardPopup;)V");
				// SetHandle takes over the local reference from StartCreateInstance before
				// FinishCreateInstance runs the Java constructor on it.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_galsazo_one_reward_popup_OneRewardPopup_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_galsazo_one_reward_popup_OneRewardPopup_, __args);
			} finally {
			}
		}

		static Delegate cb_closePopup;
#pragma warning disable 0169
		/// <summary>
		/// Creates the closePopup callback delegate on the first request and returns the cached
		/// copy afterwards.
		/// </summary>
		static Delegate GetClosePopupHandler ()
		{
			if (cb_closePopup == null)
				cb_closePopup = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClosePopup);
			return cb_closePopup;
		}

		/// <summary>
		/// Serves as the Java entry point: it finds the managed peer without owning the receiver
		/// and calls the virtual ClosePopup.
		/// </summary>
		static void n_ClosePopup (IntPtr jnienv, IntPtr native__this)
		{
			JSInterface __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Popup.JSInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClosePopup ();
		}
#pragma warning restore 0169

		static IntPtr id_closePopup;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.popup']/class[@name='JSInterface']/method[@name='closePopup' and count(parameter)=0]"
		[Register ("closePopup", "()V", "GetClosePopupHandler")]
		public virtual void ClosePopup ()
		{
			// The method ID is cached on the first call. An exact JSInterface gets a virtual call.
			// A subclass calls the Java body nonvirtually, because a virtual call would land back
			// in the managed override and loop. That branch looks up its ID each time.
			if (id_closePopup == IntPtr.Zero)
				id_closePopup = JNIEnv.GetMethodID (class_ref, "closePopup", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_closePopup);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "closePopup", "()V"));
			} finally {
			}
		}

		static Delegate cb_passData_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetPassData_Ljava_lang_String_Handler ()
		{
			if (cb_passData_Ljava_lang_String_ == null)
				cb_passData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_PassData_Ljava_lang_String_);
			return cb_passData_Ljava_lang_String_;
		}

		/// <summary>
		/// The incoming string reference is borrowed rather than owned, so GetString copies its
		/// text without deleting it.
		/// </summary>
		static void n_PassData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			JSInterface __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Popup.JSInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PassData (p0);
		}
#pragma warning restore 0169

		static IntPtr id_passData_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.popup']/class[@name='JSInterface']/method[@name='passData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("passData", "(Ljava/lang/String;)V", "GetPassData_Ljava_lang_String_Handler")]
		public virtual void PassData (string p0)
		{
			if (id_passData_Ljava_lang_String_ == IntPtr.Zero)
				id_passData_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "passData", "(Ljava/lang/String;)V");
			// Each call makes a new Java string and deletes it in finally, even when the call
			// throws, so repeated calls do not pile up local references.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue[] __args = new JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_passData_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "passData", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_setAsComplete;
#pragma warning disable 0169
		static Delegate GetSetAsCompleteHandler ()
		{
			if (cb_setAsComplete == null)
				cb_setAsComplete = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetAsComplete);
			return cb_setAsComplete;
		}

		/// <summary>
		/// Uses the same peer lookup as the other handlers, then calls the virtual SetAsComplete.
		/// </summary>
		static void n_SetAsComplete (IntPtr jnienv, IntPtr native__this)
		{
			JSInterface __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Popup.JSInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetAsComplete ();
		}
#pragma warning restore 0169

		static IntPtr id_setAsComplete;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.popup']/class[@name='JSInterface']/method[@name='setAsComplete' and count(parameter)=0]"
		[Register ("setAsComplete", "()V", "GetSetAsCompleteHandler")]
		public virtual void SetAsComplete ()
		{
			if (id_setAsComplete == IntPtr.Zero)
				id_setAsComplete = JNIEnv.GetMethodID (class_ref, "setAsComplete", "()V");
			try {
				// Dispatch follows the exact-type rule described for ClosePopup.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setAsComplete);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAsComplete", "()V"));
			} finally {
			}
		}

	}

}
