using System;
using Android.Runtime;
using Java.Lang;

namespace Com.Galmeria.Inbox
{
	/// <summary>
	/// Binds the Java class com/galmeria/inbox/Update, an AsyncTask subclass. DoNotGenerateAcw means
	/// no Java wrapper is generated for this type, so that Java class must already exist in the
	/// bound library.
	/// </summary>
	[global::Android.Runtime.Register ("com/galmeria/inbox/Update", DoNotGenerateAcw=true)]
	public class Update : global::Android.OS.AsyncTask
	{
		/// <summary>
		/// Cached JNI class reference, filled on first use through class_ref and shared by all
		/// instances. The new modifier hides the base class field of the same name.
		/// </summary>
		internal static new IntPtr java_class_handle;

		protected override Java.Lang.Object DoInBackground (params Java.Lang.Object[] @params)
		{
			if (@params is Java.Lang.Void[] )
				base.DoInBackground ((Java.Lang.Void[] )@params);
			
			return @params;
		}


		internal static IntPtr class_ref {
			get {
				// FindClass stores the looked-up class in java_class_handle on the first call and
				// returns the cached value afterwards.
				return JNIEnv.FindClass ("com/galmeria/inbox/Update", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where the bound Java class starts. Each method
		/// compares GetType() with ThresholdType to choose between a virtual and a non-virtual Java
		/// call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return global::Com.Galmeria.Inbox.Update.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (global::Com.Galmeria.Inbox.Update); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java instance. The transfer argument says
		/// whether this wrapper takes ownership of the JNI reference.
		/// </summary>
		protected Update (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galmeria.inbox']/class[@name='Update']/constructor[@name='Update' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Update () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle can already be set when Java created the object and the runtime is only
			// attaching this wrapper. Creating a second Java object here would leave the first one
			// without a managed peer.
			if (Handle != IntPtr.Zero)
				return;

				const string __id = "()V";
					
				// A managed subclass gets its Java peer built from its own type, so Java calls
				// reach its overrides. Using class_ref here would construct a plain Update.
				if (GetType () != typeof (Update)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), __id),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, __id);
					return;
				}

				// The constructor's method ID is looked up once and then reused for every later
				// instance.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// The object is allocated first and <init> runs only after SetHandle. This way,
				// callbacks made during the Java constructor can already find this wrapper.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		static Delegate cb_LoadDeviceMessages_V3_Ljava_lang_String_;
		/// <summary>
		/// This is the handler named in the Register attribute below. The delegate is cached in a
		/// static field, so it is created once and stays reachable while Java holds the native
		/// method.
		/// </summary>
		private static Delegate GetLoadDeviceMessages_V3_Ljava_lang_String_Handler ()
		{
			if (cb_LoadDeviceMessages_V3_Ljava_lang_String_ == null)
				cb_LoadDeviceMessages_V3_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_LoadDeviceMessages_V3_Ljava_lang_String_);
			return cb_LoadDeviceMessages_V3_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point when Java calls LoadDeviceMessages_V3. Incoming references stay owned by JNI
		/// (DoNotTransfer). The result is handed back as a new local reference.
		/// </summary>
		static IntPtr n_LoadDeviceMessages_V3_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galmeria.Inbox.Update __this = global::Java.Lang.Object.GetObject<global::Com.Galmeria.Inbox.Update> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.LoadDeviceMessages_V3 (p0));
			return __ret;
		}

		static IntPtr id_LoadDeviceMessages_V3_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria.inbox']/class[@name='Update']/method[@name='LoadDeviceMessages_V3' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("LoadDeviceMessages_V3", "(Ljava/lang/String;)Ljava/lang/Integer;", "GetLoadDeviceMessages_V3_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Lang.Integer LoadDeviceMessages_V3 (string p0)
		{
			if (id_LoadDeviceMessages_V3_Ljava_lang_String_ == IntPtr.Zero)
				id_LoadDeviceMessages_V3_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "LoadDeviceMessages_V3", "(Ljava/lang/String;)Ljava/lang/Integer;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Java.Lang.Integer __ret;
			// For an exact Update a virtual call is used. For a subclass, a virtual call would
			// dispatch back into the managed override and loop, so the Java implementation is
			// called non-virtually.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallObjectMethod (Handle, id_LoadDeviceMessages_V3_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "LoadDeviceMessages_V3", "(Ljava/lang/String;)Ljava/lang/Integer;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// NewString created a local reference, and it is released here so repeated calls do
			// not fill the JNI local reference table.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_doInBackground_arrayLjava_lang_String_;
		static IntPtr id_doInBackground_arrayLjava_lang_String_;
		private static Delegate GetDoInBackground_arrayLjava_lang_String_Handler ()
		{
			if (cb_doInBackground_arrayLjava_lang_String_ == null)
				cb_doInBackground_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_DoInBackground_arrayLjava_lang_String_);
			return cb_doInBackground_arrayLjava_lang_String_;
		}

		static IntPtr n_DoInBackground_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galmeria.Inbox.Update __this = global::Java.Lang.Object.GetObject<global::Com.Galmeria.Inbox.Update> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java array is copied into a new managed array. Changes the override makes to it
			// are written back afterwards so the Java caller sees them. A null Java array gives a
			// null p0, and nothing is copied back.
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.DoInBackground (p0));
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}

		[Register ("doInBackground", "([Ljava/lang/String;)Ljava/lang/Integer;", "GetDoInBackground_arrayLjava_lang_String_Handler")]
		unsafe protected virtual global::Java.Lang.Integer DoInBackground (params string[] p0)
		{
			if (id_doInBackground_arrayLjava_lang_String_ == IntPtr.Zero)
				id_doInBackground_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "doInBackground", "([Ljava/lang/String;)Ljava/lang/Integer;");
			// NewArray copies the managed strings into a new Java array. The copy-back below
			// updates p0 with any changes the Java method made.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			global::Java.Lang.Integer __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallObjectMethod (Handle, id_doInBackground_arrayLjava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "doInBackground", "([Ljava/lang/String;)Ljava/lang/Integer;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);

			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			return __ret;
		}
	
		static Delegate cb_onPostExecute_Ljava_lang_Integer_;

		/// <summary>
		/// AsyncTask delivers the Integer returned by doInBackground to this method after the
		/// background work finishes.
		/// </summary>
		[Register ("onPostExecute", "(Ljava/lang/Integer;)V", "GetOnPostExecute_Ljava_lang_Integer_Handler")]
		unsafe protected virtual void OnPostExecute (global::Java.Lang.Integer p0)
		{
			if (id_onPostExecute_Ljava_lang_Integer_ == IntPtr.Zero)
				id_onPostExecute_Ljava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "onPostExecute", "(Ljava/lang/Integer;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_onPostExecute_Ljava_lang_Integer_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onPostExecute", "(Ljava/lang/Integer;)V"), new JValue (p0));
		}
	
    static IntPtr id_onPostExecute_Ljava_lang_Integer_;
    private static Delegate GetOnPostExecute_Ljava_lang_Integer_Handler ()
    {
      if (cb_onPostExecute_Ljava_lang_Integer_ == null)
        cb_onPostExecute_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnPostExecute_Ljava_lang_Integer_);
      return cb_onPostExecute_Ljava_lang_Integer_;
    }

    /// <summary>
    /// Java-to-managed dispatch for onPostExecute. Both references stay owned by JNI, so nothing is
    /// released here.
    /// </summary>
    static void n_OnPostExecute_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
      global::Com.Galmeria.Inbox.Update __this = global::Java.Lang.Object.GetObject<global::Com.Galmeria.Inbox.Update> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      global::Java.Lang.Integer p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_p0, JniHandleOwnership.DoNotTransfer);
      __this.OnPostExecute (p0);
    }
	}
}
