/*
 * Lets managed code call annotationType, equals, hashCode and toString on a Java annotation object
 * through JNI, and lets Java call those methods on managed implementations. Incoming handles are
 * checked against the annotation class before use. The object's runtime class is then held as a
 * global reference for lazy method ID lookups and released in Dispose. An empty attribute class
 * carrying the same annotation name is also declared here.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Gms.Common.Util {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.gms.common.util']/interface[@name='VisibleForTesting']"
	[global::Android.Runtime.Register ("com/google/android/gms/common/util/VisibleForTesting", DoNotGenerateAcw=true)]
	internal class IVisibleForTestingInvoker : global::Java.Lang.Object, IVisibleForTesting {
		/// <summary>
		/// Looked up once when the type is initialized, and used only by Validate.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/android/gms/common/util/VisibleForTesting");

		/// <summary>
		/// Global reference to the wrapped object's own class, on which every method ID is looked
		/// up. It is zero after Dispose.
		/// </summary>
		IntPtr class_ref;

		static Delegate cb_annotationType;
		IntPtr id_annotationType;
		
		static Delegate cb_equals_Ljava_lang_Object_;
#pragma warning disable 0169
		IntPtr id_equals_Ljava_lang_Object_;
		
		static Delegate cb_hashCode;
		IntPtr id_hashCode;
		
		static Delegate cb_toString;
		IntPtr id_toString;
#pragma warning restore 0169

		/// <summary>
		/// Returns an existing or new managed wrapper for the handle, and the transfer mode decides
		/// who releases the reference.
		/// </summary>
		public static new IVisibleForTesting GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IVisibleForTesting> (handle, transfer);
		}

		/// <summary>
		/// Throws InvalidCastException when the object is not an instance of the annotation class,
		/// and reports the class it actually has.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", JNIEnv.GetClassNameFromInstance (handle), "com.google.android.gms.common.util.VisibleForTesting"));
			return handle;
		}
		
		/// <summary>
		/// Deletes the global class reference at most once, because it is set to zero afterwards.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The class reference from GetObjectClass is local, so it is made global before the local
		/// one is released, which keeps it usable across later calls.
		/// </summary>
		public IVisibleForTestingInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
		
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IVisibleForTestingInvoker); }
		}


		/// <summary>
		/// Builds the delegate on first request and caches it statically, so repeated registrations
		/// get the same instance.
		/// </summary>
		static Delegate GetAnnotationTypeHandler ()
		{
			if (cb_annotationType == null)
				cb_annotationType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AnnotationType);
			return cb_annotationType;
		}

		/// <summary>
		/// Java calls this on a managed implementation. The result becomes a local reference
		/// returned to the Java caller.
		/// </summary>
		static IntPtr n_AnnotationType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Gms.Common.Util.IVisibleForTesting __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Gms.Common.Util.IVisibleForTesting> (native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (global::Java.Interop.JavaObjectExtensions.JavaCast<global::Java.Lang.Annotation.IAnnotation> (__this).AnnotationType ());
		}
		
		/// <summary>
		/// The returned local reference is handed to the managed wrapper through TransferLocalRef.
		/// </summary>
		public global::Java.Lang.Class AnnotationType ()
		{
			if (id_annotationType == IntPtr.Zero)
				id_annotationType = JNIEnv.GetMethodID (class_ref, "annotationType", "()Ljava/lang/Class;");
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (JNIEnv.CallObjectMethod  (Handle, id_annotationType), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetEquals_Ljava_lang_Object_Handler ()
		{
			if (cb_equals_Ljava_lang_Object_ == null)
				cb_equals_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Equals_Ljava_lang_Object_);
			return cb_equals_Ljava_lang_Object_;
		}

		/// <summary>
		/// The other object is wrapped without taking ownership of its reference, then the call
		/// goes through the annotation interface.
		/// </summary>
		static bool n_Equals_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_obj)
		{
			global::Com.Google.Android.Gms.Common.Util.IVisibleForTesting __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Gms.Common.Util.IVisibleForTesting> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object obj  = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_obj, JniHandleOwnership.DoNotTransfer);
			var __rm = global::Java.Interop.JavaObjectExtensions.JavaCast<global::Java.Lang.Annotation.IAnnotation> (__this).Equals (obj);
			return __rm;
		}
		
		/// <summary>
		/// The argument is passed as a Java object reference, so the result comes from Java equals,
		/// not from managed reference equality.
		/// </summary>
		public bool Equals (global::Java.Lang.Object obj)
		{
			if (id_equals_Ljava_lang_Object_ == IntPtr.Zero)
				id_equals_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "equals", "(Ljava/lang/Object;)Z");
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (obj);
			bool __rm = JNIEnv.CallBooleanMethod  (Handle, id_equals_Ljava_lang_Object_, __args);
			return __rm;
		}
		
		static Delegate GetGetHashCodeHandler ()
		{
			if (cb_hashCode == null)
				cb_hashCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetHashCode);
			return cb_hashCode;
		}

		static int n_GetHashCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Gms.Common.Util.IVisibleForTesting __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Gms.Common.Util.IVisibleForTesting> (native__this, JniHandleOwnership.DoNotTransfer);
			var __rm = global::Java.Interop.JavaObjectExtensions.JavaCast<global::Java.Lang.Annotation.IAnnotation> (__this).GetHashCode ();
			return __rm;
		}
		
		/// <summary>
		/// The method ID is looked up once and cached, and the int comes straight from Java
		/// hashCode.
		/// </summary>
		public int GetHashCode ()
		{
			if (id_hashCode == IntPtr.Zero)
				id_hashCode = JNIEnv.GetMethodID (class_ref, "hashCode", "()I");
			return JNIEnv.CallIntMethod  (Handle, id_hashCode);
		}
		
		static Delegate GetToStringHandler ()
		{
			if (cb_toString == null)
				cb_toString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToString);
			return cb_toString;
		}

		/// <summary>
		/// NewString creates a local Java string that the Java caller receives.
		/// </summary>
		static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Gms.Common.Util.IVisibleForTesting __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Gms.Common.Util.IVisibleForTesting> (native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (global::Java.Interop.JavaObjectExtensions.JavaCast<global::Java.Lang.Annotation.IAnnotation> (__this).ToString ());
		}
		
		/// <summary>
		/// GetString with TransferLocalRef copies the Java string into a managed string and takes
		/// ownership of the local reference.
		/// </summary>
		public string ToString ()
		{
			if (id_toString == IntPtr.Zero)
				id_toString = JNIEnv.GetMethodID (class_ref, "toString", "()Ljava/lang/String;");
			return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_toString), JniHandleOwnership.TransferLocalRef);
		}
		
	}
	/// <summary>
	/// Carries the same annotation name as the interface, so managed members can be marked with it.
	/// It has no members of its own.
	/// </summary>
	[global::Android.Runtime.Annotation ("com.google.android.gms.common.util.VisibleForTesting")]
	public class VisibleForTestingAttribute : Attribute
	{
		
	}
}
