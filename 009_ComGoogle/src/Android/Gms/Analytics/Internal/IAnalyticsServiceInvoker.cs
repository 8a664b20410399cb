/*
 * Lets managed code call a Java object that implements the analytics service interface, and lets
 * Java call back into managed implementations of that interface. The constructor checks the handle
 * against the interface class, which is looked up once when the type loads. It then holds the
 * object's own runtime class as a global reference, and each outgoing call looks up its method ID
 * on that class the first time it runs. Each Java method has two parts: a public method that calls
 * out through JNI, and a static n_ callback that Java reaches through a cached delegate returned
 * by a Get...Handler method. Dispose releases the held class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Android.Gms.Analytics.Internal {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.gms.analytics.internal']/interface[@name='IAnalyticsService']"
	[global::Android.Runtime.Register ("com/google/android/gms/analytics/internal/IAnalyticsService", DoNotGenerateAcw=true)]
	internal class IAnalyticsServiceInvoker : global::Java.Lang.Object, IAnalyticsService {
		/// <summary>
		/// Looked up once per process when the type is initialized, and Validate checks every
		/// incoming handle against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/gms/analytics/internal/IAnalyticsService");

		/// <summary>
		/// Global reference to the wrapped object's actual class, which may be any class
		/// implementing the interface. Method IDs are looked up on it, and it stays valid until
		/// Dispose deletes it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Each cb_ delegate is static and built at most once, so the runtime is always handed the
		/// same delegate. Each id_ field belongs to one instance because it is looked up on that
		/// instance's class_ref, and zero means it has not been looked up yet.
		/// </summary>
		static Delegate cb_clearHits;
		IntPtr id_clearHits;
		
		static Delegate cb_sendHit_Ljava_util_Map_JLjava_lang_String_Ljava_util_List_;
		IntPtr id_sendHit_Ljava_util_Map_JLjava_lang_String_Ljava_util_List_;
		
		static Delegate cb_asBinder;
		IntPtr id_asBinder;
		

		public static new IAnalyticsService GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IAnalyticsService> (handle, transfer);
		}

		/// <summary>
		/// Throws InvalidCastException naming both the actual Java class and the interface when the
		/// object does not implement it. Otherwise it returns the handle unchanged so it can be
		/// passed straight to the base constructor.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", JNIEnv.GetClassNameFromInstance (handle), "com.google.android.gms.analytics.internal.IAnalyticsService"));
			return handle;
		}
		
		/// <summary>
		/// Setting class_ref to zero after deleting it means a second Dispose call skips the
		/// delete.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass returns a local reference that is only valid within the current JNI
		/// frame. It is promoted to a global reference, and the local one is dropped at once.
		/// </summary>
		public IAnalyticsServiceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
		
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IAnalyticsServiceInvoker); }
		}


		static Delegate GetClearHitsHandler ()
		{
			if (cb_clearHits == null)
				cb_clearHits = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearHits);
			return cb_clearHits;
		}

		/// <summary>
		/// Runs when Java calls clearHits on a managed implementation. It maps the native this
		/// pointer to its managed object without taking ownership of the reference, then dispatches
		/// through the interface.
		/// </summary>
		static void n_ClearHits (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Gms.Analytics.Internal.IAnalyticsService __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Gms.Analytics.Internal.IAnalyticsService> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearHits ();
		}
		
		/// <summary>
		/// The first call looks up and caches the method ID, and later calls reuse it.
		/// </summary>
		public void ClearHits ()
		{
			if (id_clearHits == IntPtr.Zero)
				id_clearHits = JNIEnv.GetMethodID (class_ref, "clearHits", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_clearHits);
		}

		static Delegate GetSendHit_Ljava_util_Map_JLjava_lang_String_Ljava_util_List_Handler ()
		{
			if (cb_sendHit_Ljava_util_Map_JLjava_lang_String_Ljava_util_List_ == null)
				cb_sendHit_Ljava_util_Map_JLjava_lang_String_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, IntPtr, IntPtr>) n_SendHit_Ljava_util_Map_JLjava_lang_String_Ljava_util_List_);
			return cb_sendHit_Ljava_util_Map_JLjava_lang_String_Ljava_util_List_;
		}

		/// <summary>
		/// Each reference argument becomes a managed view without taking ownership: the map becomes
		/// an IDictionary, the string is copied, and the list becomes a typed list. The long
		/// arrives unchanged.
		/// </summary>
		static void n_SendHit_Ljava_util_Map_JLjava_lang_String_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Com.Google.Android.Gms.Analytics.Internal.IAnalyticsService __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Gms.Analytics.Internal.IAnalyticsService> (native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.IDictionary p0 = JavaDictionary.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::Com.Google.Android.Gms.Analytics.Internal.Command> p3 = JavaList<global::Com.Google.Android.Gms.Analytics.Internal.Command>.FromJniHandle (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.SendHit (p0, p1, p2, p3);
		}
		
		/// <summary>
		/// The string is copied into a new local Java string, and the map and list are passed as
		/// interoperable collections. The local references created here are deleted after the call
		/// returns, so none of them outlive this method.
		/// </summary>
		public void SendHit (global::System.Collections.IDictionary p0, long p1, string p2, global::System.Collections.Generic.IList<global::Com.Google.Android.Gms.Analytics.Internal.Command> p3)
		{
			if (id_sendHit_Ljava_util_Map_JLjava_lang_String_Ljava_util_List_ == IntPtr.Zero)
				id_sendHit_Ljava_util_Map_JLjava_lang_String_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "sendHit", "(Ljava/util/Map;JLjava/lang/String;Ljava/util/List;)V");
			IntPtr native_p0 = JavaDictionary.ToLocalJniHandle (p0);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JavaList<global::Com.Google.Android.Gms.Analytics.Internal.Command>.ToLocalJniHandle (p3);
			JValue[] __args = new JValue [4];
			__args [0] = new JValue (Java.Interop.JavaObjectExtensions.ToInteroperableCollection (p0));
			__args [1] = new JValue (p1);
			__args [2] = new JValue (native_p2);
			__args [3] = new JValue (Java.Interop.JavaObjectExtensions.ToInteroperableCollection<global::Com.Google.Android.Gms.Analytics.Internal.Command> (p3));
			JNIEnv.CallVoidMethod (Handle, id_sendHit_Ljava_util_Map_JLjava_lang_String_Ljava_util_List_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p2);
			JNIEnv.DeleteLocalRef (native_p3);
		}
		
		static Delegate GetAsBinderHandler ()
		{
			if (cb_asBinder == null)
				cb_asBinder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AsBinder);
			return cb_asBinder;
		}

		/// <summary>
		/// Returns a new local reference to the binder, and the Java caller receives it.
		/// </summary>
		static IntPtr n_AsBinder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Gms.Analytics.Internal.IAnalyticsService __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Gms.Analytics.Internal.IAnalyticsService> (native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (global::Java.Interop.JavaObjectExtensions.JavaCast<global::Android.OS.IInterface> (__this).AsBinder ());
		}
		
		/// <summary>
		/// CallObjectMethod returns a local reference, and TransferLocalRef hands it to the managed
		/// wrapper, which then owns its release.
		/// </summary>
		public global::Android.OS.IBinder AsBinder ()
		{
			if (id_asBinder == IntPtr.Zero)
				id_asBinder = JNIEnv.GetMethodID (class_ref, "asBinder", "()Landroid/os/IBinder;");
			return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (JNIEnv.CallObjectMethod  (Handle, id_asBinder), JniHandleOwnership.TransferLocalRef);
		}
		
	}
}
