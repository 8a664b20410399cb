/*
 * Binds a Java Activity subclass with two static entry points, open and close, and one instance
 * method, closePopup. Open turns its eight managed strings into Java strings. It packs them with
 * the activity, two floats and an IStringCallback into one argument array, then calls the static
 * Java method. The Java strings are deleted afterwards. Static calls need no instance, so they go
 * straight to class_ref, while closePopup uses the same virtual-or-nonvirtual dispatch as the
 * other bound classes. The nested WebViewClient subclass can only be wrapped from managed code,
 * not created.
 */
using System;
using System.Linq;

using Android.Runtime;

namespace Com.Galsazo.One.Reward.Popup {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galsazo.one.reward.popup']/class[@name='OneRewardPopup']"
	[global::Android.Runtime.Register ("com/galsazo/one/reward/popup/OneRewardPopup", DoNotGenerateAcw=true)]
	public class OneRewardPopup : global::Android.App.Activity {

		/// <summary>
		/// FindClass caches the class handle on the first read of class_ref.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/galsazo/one/reward/popup/OneRewardPopup", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (OneRewardPopup); }
		}

		/// <summary>
		/// Used when an existing Java Activity is wrapped; no Java constructor runs.
		/// </summary>
		protected OneRewardPopup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galsazo.one.reward.popup']/class[@name='OneRewardPopup']/constructor[@name='OneRewardPopup' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public OneRewardPopup ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the Java object already exists, so only the managed peer is
			// attached to it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A subclass is created as its own Java type from the managed type and the
				// no-argument signature; only the exact class uses the cached id_ctor.
				if (GetType () != typeof (OneRewardPopup)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// SetHandle takes over the local reference from StartCreateInstance before
				// FinishCreateInstance runs the no-argument Java constructor.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Holds the static method ID for close, cached on the first call to Close.
		/// </summary>
		static IntPtr id_close;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.popup']/class[@name='OneRewardPopup']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "")]
		public static void Close ()
		{
			// Close is static, so it has no Handle and no subclass check, and the call goes to the
			// class itself.
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetStaticMethodID (class_ref, "close", "()V");
			try {

				JNIEnv.CallStaticVoidMethod  (class_ref, id_close);
			} finally {
			}
		}

		static Delegate cb_closePopup;
#pragma warning disable 0169
		/// <summary>
		/// Creates, once, the delegate Java uses to reach a managed ClosePopup override.
		/// </summary>
		static Delegate GetClosePopupHandler ()
		{
			if (cb_closePopup == null)
				cb_closePopup = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClosePopup);
			return cb_closePopup;
		}

		/// <summary>
		/// Maps the native receiver to its managed peer without owning it, then calls the virtual
		/// ClosePopup.
		/// </summary>
		static void n_ClosePopup (IntPtr jnienv, IntPtr native__this)
		{
			OneRewardPopup __this = global::Java.Lang.Object.GetObject<global::Com.Galsazo.One.Reward.Popup.OneRewardPopup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClosePopup ();
		}
#pragma warning restore 0169

		static IntPtr id_closePopup;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.popup']/class[@name='OneRewardPopup']/method[@name='closePopup' and count(parameter)=0]"
		[Register ("closePopup", "()V", "GetClosePopupHandler")]
		public virtual void ClosePopup ()
		{
			if (id_closePopup == IntPtr.Zero)
				id_closePopup = JNIEnv.GetMethodID (class_ref, "closePopup", "()V");
			try {
				// An exact OneRewardPopup gets a virtual call. A subclass calls the Java body
				// nonvirtually so that its managed override does not recurse into itself; that
				// branch looks up the method ID on every call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_closePopup);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "closePopup", "()V"));
			} finally {
			}
		}
		
		/// <summary>
		/// Holds the static method ID for open, named after its full signature and cached on first
		/// use.
		/// </summary>
		static IntPtr id_open_Landroid_app_Activity_FFLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_galsazo_one_reward_popup_StringCallback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galsazo.one.reward.popup']/class[@name='OneRewardPopup']/method[@name='open' and count(parameter)=11 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='float'] and parameter[3][@type='float'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='java.lang.String'] and parameter[9][@type='java.lang.String'] and parameter[10][@type='java.lang.String'] and parameter[11][@type='com.galsazo.one.reward.popup.StringCallback']]"
		[Register ("open", "(Landroid/app/Activity;FFLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/galsazo/one/reward/popup/StringCallback;)V", "")]
		public static void Open (global::Android.App.Activity p0, float p1, float p2, string p3, string p4, string p5, string p6, string p7, string p8, string p9, string p10, global::Com.Galsazo.One.Reward.Popup.IStringCallback p11)
		{
			if (id_open_Landroid_app_Activity_FFLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_galsazo_one_reward_popup_StringCallback_ == IntPtr.Zero)
				id_open_Landroid_app_Activity_FFLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_galsazo_one_reward_popup_StringCallback_ = JNIEnv.GetStaticMethodID (class_ref, "open", "(Landroid/app/Activity;FFLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/galsazo/one/reward/popup/StringCallback;)V");
			// The eight local Java strings are created before the try and deleted in the finally,
			// after the call has returned or thrown.
			IntPtr native_p3 = JNIEnv.NewString (p3);
			IntPtr native_p4 = JNIEnv.NewString (p4);
			IntPtr native_p5 = JNIEnv.NewString (p5);
			IntPtr native_p6 = JNIEnv.NewString (p6);
			IntPtr native_p7 = JNIEnv.NewString (p7);
			IntPtr native_p8 = JNIEnv.NewString (p8);
			IntPtr native_p9 = JNIEnv.NewString (p9);
			IntPtr native_p10 = JNIEnv.NewString (p10);
			try {
				// The array has twelve slots, one per parameter in the JNI signature: the
				// activity, two floats, the eight strings p3 to p10 in order, then the callback.
				// JNI matches arguments by position only, so this order must follow the signature
				// exactly.
				JValue[] __args = new JValue [12];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (native_p3);
				__args [4] = new JValue (native_p4);
				__args [5] = new JValue (native_p5);
				__args [6] = new JValue (native_p6);
				__args [7] = new JValue (native_p7);
				__args [8] = new JValue (native_p8);
				__args [9] = new JValue (native_p9);
				__args [10] = new JValue (native_p10);
				__args [11] = new JValue (p11);
				// This static call is made on class_ref with no receiver, so no subclass check
				// applies.
				JNIEnv.CallStaticVoidMethod  (class_ref, id_open_Landroid_app_Activity_FFLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_galsazo_one_reward_popup_StringCallback_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p3);
				JNIEnv.DeleteLocalRef (native_p4);
				JNIEnv.DeleteLocalRef (native_p5);
				JNIEnv.DeleteLocalRef (native_p6);
				JNIEnv.DeleteLocalRef (native_p7);
				JNIEnv.DeleteLocalRef (native_p8);
				JNIEnv.DeleteLocalRef (native_p9);
				JNIEnv.DeleteLocalRef (native_p10);
			}
		}

		// The following are nested classes from: com.galsazo.one.reward.popup.OneRewardPopup

		 // Metadata.xml XPath class reference: path="/api/package[@name='com.galsazo.one.reward.popup']/class[@name='OneRewardPopup']/class[@name='JSCustomWebViewClient']"
		[global::Android.Runtime.Register ("com/galsazo/one/reward/popup/OneRewardPopup$JSCustomWebViewClient", DoNotGenerateAcw=true)]
		public class JSCustomWebViewClient : global::Android.Webkit.WebViewClient {
			/// <summary>
			/// Only this handle constructor exists, so managed code can wrap a Java instance of the
			/// nested client but cannot create one.
			/// </summary>
			protected JSCustomWebViewClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
