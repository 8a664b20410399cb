/*
 * Binds a Java debug log queue and its nested Item type to managed code through JNI. Each wrapper
 * finds its Java class once and caches method IDs in static fields on first use. Managed strings
 * become JNI local references for a call and are deleted afterwards, while returned Java objects
 * are wrapped so the wrapper owns the returned reference. Push sends a string to the queue, Pop
 * returns an Item, and Item exposes a message and a long timestamp. The static n_ callbacks let
 * calls from Java reach managed overrides.
 */
using System;
using Android.Runtime;

namespace Com.Appsflyer {
	/// <summary>
	/// DoNotGenerateAcw=true keeps the build from generating a Java callable wrapper for this type,
	/// because the Java class named here is bound rather than generated.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/appsflyer/DebugLogQueue", DoNotGenerateAcw=true)]
	public class DebugLogQueue : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/appsflyer/DebugLogQueue", ref java_class_handle);
			}
		}
		/// <summary>
		/// ThresholdClass and ThresholdType let each method tell whether the object is exactly this
		/// binding type or a managed subclass. That decides between a virtual and a nonvirtual Java
		/// call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		protected override global::System.Type ThresholdType {
			get { return typeof (DebugLogQueue); }
		}
		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java object. The transfer argument
		/// says whether the wrapper takes ownership of the given reference.
		/// </summary>
		protected DebugLogQueue (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		static IntPtr id_getInstance;
		public static global::Com.Appsflyer.DebugLogQueue Instance {
			[global::Android.Runtime.RegisterAttribute ("getInstance", "()Lcom/appsflyer/DebugLogQueue;", "GetGetInstanceHandler")]
			get {
				// The static method ID is looked up once and reused, but every get still calls the
				// Java getInstance. TransferLocalRef hands the returned local reference to the
				// wrapper.
				if (id_getInstance == IntPtr.Zero)
					id_getInstance = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "()Lcom/appsflyer/DebugLogQueue;");
				return global::Java.Lang.Object.GetObject<global::Com.Appsflyer.DebugLogQueue>(JNIEnv.CallStaticObjectMethod (class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
			}
		}


		static Delegate cb_pop;
#pragma warning disable 0169
		/// <summary>
		/// This handler is found by name from the third argument of the Register attribute on Pop.
		/// The delegate is created once and kept in cb_pop, so repeated registration returns the
		/// same instance.
		/// </summary>
		static Delegate GetPopHandler ()
		{
			if (cb_pop == null)
				cb_pop = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Pop);
			return cb_pop;
		}

		/// <summary>
		/// Runs when Java calls pop on an object backed by a managed subclass. It finds the managed
		/// wrapper for the Java this without taking ownership, runs the managed Pop (which may be
		/// an override) and returns a new local reference to the result.
		/// </summary>
		static IntPtr n_Pop (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Appsflyer.DebugLogQueue __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.DebugLogQueue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Appsflyer.DebugLogQueue.Item __ret = __this.Pop ();
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static IntPtr id_pop;
		[global::Android.Runtime.Register ("pop", "()Lcom/appsflyer/DebugLogQueue$Item;", "GetPopHandler")]
		public virtual unsafe global::Com.Appsflyer.DebugLogQueue.Item Pop ()
		{
			if (id_pop == IntPtr.Zero)
				id_pop = JNIEnv.GetMethodID (class_ref, "pop", "()Lcom/appsflyer/DebugLogQueue$Item;");
			// When the object is exactly DebugLogQueue, a normal virtual call is enough. For a
			// managed subclass, the nonvirtual call to the Java pop avoids dispatching back into
			// the managed override, which would recurse when that override calls base.Pop.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Appsflyer.DebugLogQueue.Item> (JNIEnv.CallObjectMethod  (Handle, id_pop), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Com.Appsflyer.DebugLogQueue.Item> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "pop", "()Lcom/appsflyer/DebugLogQueue$Item;")), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_push_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetPush_Ljava_lang_String_Handler ()
		{
			if (cb_push_Ljava_lang_String_ == null)
				cb_push_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Push_Ljava_lang_String_);
			return cb_push_Ljava_lang_String_;
		}

		static void n_Push_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Appsflyer.DebugLogQueue __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.DebugLogQueue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java still owns the incoming string reference, so it is read with DoNotTransfer and
			// is not deleted here.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Push (p0);
		}
#pragma warning restore 0169

		static IntPtr id_push_Ljava_lang_String_;
		[global::Android.Runtime.Register ("push", "(Ljava/lang/String;)V", "GetPush_Ljava_lang_String_Handler")]
		public virtual unsafe void Push (string p0)
		{
			if (id_push_Ljava_lang_String_ == IntPtr.Zero)
				id_push_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "push", "(Ljava/lang/String;)V");
			// NewString creates a local reference that must be released after the call, as the
			// last line does. Dropping that release would leak entries in the limited JNI local
			// reference table when Push is called repeatedly.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_push_Ljava_lang_String_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "push", "(Ljava/lang/String;)V"), new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		[global::Android.Runtime.RegisterAttribute ("com/appsflyer/DebugLogQueue$Item", DoNotGenerateAcw=true)]
		public class Item : global::Java.Lang.Object {
			internal static new IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/appsflyer/DebugLogQueue$Item", ref java_class_handle);
				}
			}
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}
			protected override global::System.Type ThresholdType {
				get { return typeof (DebugLogQueue.Item); }
			}
			protected Item (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


			static IntPtr id_ctor_Ljava_lang_String_;
			[global::Android.Runtime.RegisterAttribute (".ctor", "(Ljava/lang/String;)V", "")]
			public unsafe Item (string p0)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle is already set when the runtime builds this wrapper for an existing
				// Java object. In that case no new Java object may be created.
				if (Handle != IntPtr.Zero)
					return;

				IntPtr native_p0 = JNIEnv.NewString ((string)p0);
				// For a managed subclass, the Java object is created from the subclass type so its
				// matching Java peer is instantiated. A plain Item uses the cached constructor ID
				// on the Java Item class.
				if (GetType () != typeof (Item)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", new JValue (native_p0));
					JNIEnv.DeleteLocalRef (native_p0);
					return;
				}
				if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0));
				JNIEnv.DeleteLocalRef (native_p0);
			}


			static Delegate cb_getMsg;
#pragma warning disable 0169
			static Delegate GetGetMsgHandler ()
			{
				if (cb_getMsg == null)
					cb_getMsg = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMsg);
				return cb_getMsg;
			}

			static IntPtr n_GetMsg (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Appsflyer.DebugLogQueue.Item __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.DebugLogQueue.Item> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.Msg);
			}
#pragma warning restore 0169

			static IntPtr id_getMsg;
			public virtual unsafe string Msg {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='DebugLogQueue.Item']/method[@name='getMsg' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getMsg", "()Ljava/lang/String;", "GetGetMsgHandler")]
				get {
					if (id_getMsg == IntPtr.Zero)
						id_getMsg = JNIEnv.GetMethodID (class_ref, "getMsg", "()Ljava/lang/String;");
					// GetString converts the returned Java string and, with TransferLocalRef,
					// releases its local reference.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getMsg), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMsg", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_getTimestamp;
#pragma warning disable 0169
			static Delegate GetGetTimestampHandler ()
			{
				if (cb_getTimestamp == null)
					cb_getTimestamp = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetTimestamp);
				return cb_getTimestamp;
			}

			static long n_GetTimestamp (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Appsflyer.DebugLogQueue.Item __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.DebugLogQueue.Item> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Timestamp;
			}
#pragma warning restore 0169

			static IntPtr id_getTimestamp;
			public virtual unsafe long Timestamp {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='DebugLogQueue.Item']/method[@name='getTimestamp' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getTimestamp", "()J", "GetGetTimestampHandler")]
				get {
					if (id_getTimestamp == IntPtr.Zero)
						id_getTimestamp = JNIEnv.GetMethodID (class_ref, "getTimestamp", "()J");
					// The JNI signature ()J is a Java long, so the 64-bit value comes back
					// directly and there is no reference to release.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getTimestamp);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimestamp", "()J"));
				}
			}
		}
	}
}
