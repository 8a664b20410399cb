/*
 * Binds a Java class to C# through JNI. A constructor creates the Java object, and two instance
 * methods pass either a string map or three strings to Java and return the Java result string. Two
 * static methods send one string to a Java static method and return its string. Instance calls
 * choose virtual or nonvirtual JNI dispatch depending on whether the object is a managed subclass,
 * and the n_ callbacks let Java reach managed overrides. Every argument converted to a JNI local
 * reference is deleted after the call, and each returned string's reference is taken over and
 * released by GetString.
 */
using System;
using Android.Runtime;

namespace Com.Appsflyer {
	[global::Android.Runtime.RegisterAttribute ("com/appsflyer/HashUtils", DoNotGenerateAcw=true)]
	public class HashUtils : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/appsflyer/HashUtils", ref java_class_handle);
			}
		}
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		protected override global::System.Type ThresholdType {
			get { return typeof (HashUtils); }
		}
		/// <summary>
		/// Wraps an existing Java object. The runtime uses this constructor, not the public one,
		/// when a Java reference reaches managed code.
		/// </summary>
		protected HashUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Holds the cached ID of the Java no-argument constructor, looked up only on the first
		/// construction of an exact HashUtils.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.appsflyer']/class[@name='HashUtils']/constructor[@name='HashUtils' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public HashUtils ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the runtime already attached a Java object, the constructor stops here rather
			// than creating a second, unrelated Java peer.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass needs a Java peer of its own type, so creation goes through
			// GetType(). Only an exact HashUtils uses class_ref and the cached constructor ID.
			if (GetType () != typeof (HashUtils)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}


		static Delegate cb_getHashCode_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetGetHashCode_Ljava_util_Map_Handler ()
		{
			if (cb_getHashCode_Ljava_util_Map_ == null)
				cb_getHashCode_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetHashCode_Ljava_util_Map_);
			return cb_getHashCode_Ljava_util_Map_;
		}

		/// <summary>
		/// Java passes in a java.util.Map, which is viewed as an IDictionary of strings without
		/// taking ownership. The map goes to the managed GetHashCode, and the string result returns
		/// to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetHashCode_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Appsflyer.HashUtils __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.HashUtils> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, string> p0 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.GetHashCode (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getHashCode_Ljava_util_Map_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='HashUtils']/method[@name='getHashCode' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		[global::Android.Runtime.Register ("getHashCode", "(Ljava/util/Map;)Ljava/lang/String;", "GetGetHashCode_Ljava_util_Map_Handler")]
		public virtual unsafe string GetHashCode (global::System.Collections.Generic.IDictionary<string, string> p0)
		{
			if (id_getHashCode_Ljava_util_Map_ == IntPtr.Zero)
				id_getHashCode_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "getHashCode", "(Ljava/util/Map;)Ljava/lang/String;");
			// ToLocalJniHandle converts the dictionary into a local reference to a Java map, which
			// is released right after the call.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
			string __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getHashCode_Ljava_util_Map_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHashCode", "(Ljava/util/Map;)Ljava/lang/String;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_getNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_getNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_getNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_getNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// The three Java strings are read without taking ownership, so none of them is deleted
		/// here.
		/// </summary>
		static IntPtr n_GetNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Appsflyer.HashUtils __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.HashUtils> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.GetNativeCode (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='HashUtils']/method[@name='getNativeCode' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getNativeCode", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetGetNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe string GetNativeCode (string p0, string p1, string p2)
		{
			if (id_getNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_getNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getNativeCode", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;");
			// The three strings are converted in argument order and must all stay alive until the
			// Java method returns. Each one is deleted only after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			string __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNativeCode", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;"), new JValue (native_p0), new JValue (native_p1), new JValue (native_p2)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		static IntPtr id_toMD5_Ljava_lang_String_;
		/// <summary>
		/// The empty connector string means no handler is registered, so Java cannot dispatch this
		/// call to managed code. Static methods need no threshold check because there is no virtual
		/// dispatch.
		/// </summary>
		[global::Android.Runtime.Register ("toMD5", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string ToMD5 (string p0)
		{
			if (id_toMD5_Ljava_lang_String_ == IntPtr.Zero)
				id_toMD5_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "toMD5", "(Ljava/lang/String;)Ljava/lang/String;");
			// Each call creates one local reference for the input and releases it afterwards. The
			// result's local reference is released by GetString through TransferLocalRef.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod (class_ref, id_toMD5_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_toSHA1_Ljava_lang_String_;
		[global::Android.Runtime.Register ("toSHA1", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string ToSHA1 (string p0)
		{
			// Follows the same pattern as ToMD5 with its own cached static method ID. The ID is
			// fetched only while it is still zero, so only the first call pays for the lookup.
			if (id_toSHA1_Ljava_lang_String_ == IntPtr.Zero)
				id_toSHA1_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "toSHA1", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod (class_ref, id_toSHA1_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

	}
}
