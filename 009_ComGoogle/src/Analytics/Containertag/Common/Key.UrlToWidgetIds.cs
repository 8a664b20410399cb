/*
 * Exposes the static constants of a Java enum class to .NET through JNI and lets callers look up
 * constants by name or list them all. Each constant property finds the Java static field ID on
 * first use and caches it, so later reads and writes skip that lookup. Reads turn the returned
 * local reference into a managed Key; writes pass a managed Key into the field through a temporary
 * local handle. Every call reaches the Java class through class_ref, and ValueOf and Values call
 * the enum's static methods in the same find-once, call-many way.
 */
using System;
using Android.Runtime;
namespace Com.Google.Analytics.Containertag.Common
{
	public sealed partial class Key : global::Java.Lang.Enum {
		/// <summary>
		/// Maps this property to the Java static field URL. The getter and the setter share one
		/// cached field ID, so whichever runs first fills it.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("URL")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Url {
			get {
				// A zero ID means no lookup has happened yet. On the first call the ID is resolved
				// by name and by the JNI type descriptor, so a field with a matching name but a
				// different type is not picked up.
				if (URL_jfieldId == IntPtr.Zero)
					URL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "URL", "Lcom/google/analytics/containertag/common/Key;");
				// The JNI call returns a new local reference to the Java enum object stored in the
				// field.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, URL_jfieldId);
				// TransferLocalRef hands the local reference to the managed wrapper, so the getter
				// must not delete it itself.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The setter repeats the lazy lookup because it may run before any getter has cached
			// the ID.
			set {
				if (URL_jfieldId == IntPtr.Zero)
					URL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "URL", "Lcom/google/analytics/containertag/common/Key;");
			
				// Converts the managed wrapper into a fresh local JNI reference that this setter
				// owns.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, URL_jfieldId, local_value);
				// Once SetStaticField returns, the Java field holds the object, so the temporary
				// local reference can be released. Without this delete, repeated sets on a
				// long-lived native thread would build up local references.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		/// <summary>
		/// Follows the same pattern as Url but caches its own field ID for the Java field USER_ID.
		/// A wrong name or descriptor here would fail only at first access, not at compile time.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("USER_ID")]
		public static global::Com.Google.Analytics.Containertag.Common.Key UserId {
			get {
				if (USER_ID_jfieldId == IntPtr.Zero)
					USER_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USER_ID", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, USER_ID_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (USER_ID_jfieldId == IntPtr.Zero)
					USER_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USER_ID", "Lcom/google/analytics/containertag/common/Key;");
			
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, USER_ID_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		/// <summary>
		/// The ID cached for USER_VARIABLE is separate from every other constant's ID, so each
		/// constant pays for its own first lookup.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("USER_VARIABLE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key UserVariable {
			get {
				if (USER_VARIABLE_jfieldId == IntPtr.Zero)
					USER_VARIABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USER_VARIABLE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, USER_VARIABLE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (USER_VARIABLE_jfieldId == IntPtr.Zero)
					USER_VARIABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USER_VARIABLE", "Lcom/google/analytics/containertag/common/Key;");
			
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, USER_VARIABLE_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		/// <summary>
		/// The getter and setter for USE_DATA_LAYER share the lazy lookup, the local-reference
		/// handoff and the delete-after-set order described for Url.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("USE_DATA_LAYER")]
		public static global::Com.Google.Analytics.Containertag.Common.Key UseDataLayer {
			get {
				if (USE_DATA_LAYER_jfieldId == IntPtr.Zero)
					USE_DATA_LAYER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USE_DATA_LAYER", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, USE_DATA_LAYER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (USE_DATA_LAYER_jfieldId == IntPtr.Zero)
					USE_DATA_LAYER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USE_DATA_LAYER", "Lcom/google/analytics/containertag/common/Key;");
			
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, USE_DATA_LAYER_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		/// <summary>
		/// Each access to USE_HASH still crosses into the JVM to read the field; only the field ID
		/// is cached, not the returned Key.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("USE_HASH")]
		public static global::Com.Google.Analytics.Containertag.Common.Key UseHash {
			get {
				if (USE_HASH_jfieldId == IntPtr.Zero)
					USE_HASH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USE_HASH", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, USE_HASH_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (USE_HASH_jfieldId == IntPtr.Zero)
					USE_HASH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USE_HASH", "Lcom/google/analytics/containertag/common/Key;");
			
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, USE_HASH_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		/// <summary>
		/// The setter for USE_IFRAME writes into the Java static field itself, so the change is
		/// visible to Java code as well as to managed callers.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("USE_IFRAME")]
		public static global::Com.Google.Analytics.Containertag.Common.Key UseIframe {
			get {
				if (USE_IFRAME_jfieldId == IntPtr.Zero)
					USE_IFRAME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USE_IFRAME", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, USE_IFRAME_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (USE_IFRAME_jfieldId == IntPtr.Zero)
					USE_IFRAME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USE_IFRAME", "Lcom/google/analytics/containertag/common/Key;");
			
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, USE_IFRAME_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		/// <summary>
		/// Binds the Java field USE_IMAGE_TAG. Its descriptor must stay the Key class signature
		/// used by the other properties.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("USE_IMAGE_TAG")]
		public static global::Com.Google.Analytics.Containertag.Common.Key UseImageTag {
			get {
				if (USE_IMAGE_TAG_jfieldId == IntPtr.Zero)
					USE_IMAGE_TAG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USE_IMAGE_TAG", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, USE_IMAGE_TAG_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (USE_IMAGE_TAG_jfieldId == IntPtr.Zero)
					USE_IMAGE_TAG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USE_IMAGE_TAG", "Lcom/google/analytics/containertag/common/Key;");
			
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, USE_IMAGE_TAG_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		/// <summary>
		/// Binds the Java field USE_POSTSCRIBE with the same find-once ID caching.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("USE_POSTSCRIBE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key UsePostscribe {
			get {
				if (USE_POSTSCRIBE_jfieldId == IntPtr.Zero)
					USE_POSTSCRIBE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USE_POSTSCRIBE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, USE_POSTSCRIBE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (USE_POSTSCRIBE_jfieldId == IntPtr.Zero)
					USE_POSTSCRIBE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USE_POSTSCRIBE", "Lcom/google/analytics/containertag/common/Key;");
			
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, USE_POSTSCRIBE_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		/// <summary>
		/// Binds the Java field VALUE. This static property is separate from any instance value of
		/// a Key.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("VALUE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Value {
			get {
				if (VALUE_jfieldId == IntPtr.Zero)
					VALUE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VALUE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (VALUE_jfieldId == IntPtr.Zero)
					VALUE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE", "Lcom/google/analytics/containertag/common/Key;");
			
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, VALUE_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		/// <summary>
		/// Binds the Java field VALUE_IN_DOLLARS using the same getter and setter steps as the
		/// constants above.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("VALUE_IN_DOLLARS")]
		public static global::Com.Google.Analytics.Containertag.Common.Key ValueInDollars {
			get {
				if (VALUE_IN_DOLLARS_jfieldId == IntPtr.Zero)
					VALUE_IN_DOLLARS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_IN_DOLLARS", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VALUE_IN_DOLLARS_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (VALUE_IN_DOLLARS_jfieldId == IntPtr.Zero)
					VALUE_IN_DOLLARS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_IN_DOLLARS", "Lcom/google/analytics/containertag/common/Key;");
			
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, VALUE_IN_DOLLARS_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		/// <summary>
		/// Binds the Java field VISITOR_COOKIE_TIMEOUT. The property returns the enum constant, not
		/// a timeout number.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("VISITOR_COOKIE_TIMEOUT")]
		public static global::Com.Google.Analytics.Containertag.Common.Key VisitorCookieTimeout {
			get {
				if (VISITOR_COOKIE_TIMEOUT_jfieldId == IntPtr.Zero)
					VISITOR_COOKIE_TIMEOUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VISITOR_COOKIE_TIMEOUT", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VISITOR_COOKIE_TIMEOUT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (VISITOR_COOKIE_TIMEOUT_jfieldId == IntPtr.Zero)
					VISITOR_COOKIE_TIMEOUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VISITOR_COOKIE_TIMEOUT", "Lcom/google/analytics/containertag/common/Key;");
			
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, VISITOR_COOKIE_TIMEOUT_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		/// <summary>
		/// Binds the Java field WIDGET_IDS, the last constant property in this part of the class.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("WIDGET_IDS")]
		public static global::Com.Google.Analytics.Containertag.Common.Key WidgetIds {
			get {
				if (WIDGET_IDS_jfieldId == IntPtr.Zero)
					WIDGET_IDS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WIDGET_IDS", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, WIDGET_IDS_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (WIDGET_IDS_jfieldId == IntPtr.Zero)
					WIDGET_IDS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WIDGET_IDS", "Lcom/google/analytics/containertag/common/Key;");
			
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, WIDGET_IDS_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		/// <summary>
		/// Resolves the Java class handle that every static field and method call above passes to
		/// JNI.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// Takes the class name in JNI slash form. The ref argument lets FindClass store
				// the found handle in java_class_handle, so later calls reuse it instead of
				// searching again.
				return JNIEnv.FindClass ("com/google/analytics/containertag/common/Key", ref java_class_handle);
			}
		}
		
		/// <summary>
		/// Reports the Java class this binding wraps to the Java.Lang.Object base, taken from the
		/// same class_ref.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		
		/// <summary>
		/// Pairs that Java class with the managed Key type, so the base class sees Key itself as
		/// the bound type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (Key); }
		}

		/// <summary>
		/// Wraps an existing Java object handle, and transfer says who owns that reference.
		/// GetObject relies on this signature when it builds Key wrappers for the handles returned
		/// above.
		/// </summary>
		internal Key (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		/// <summary>
		/// Calls the Java enum's static valueOf(String). Java's enum valueOf rejects a name that
		/// matches no constant.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("valueOf", "(Ljava/lang/String;)Lcom/google/analytics/containertag/common/Key;", "")]
		public static unsafe global::Com.Google.Analytics.Containertag.Common.Key ValueOf (string p0)
		{
			// Caches the static method ID the first time it is needed, in the same way the field
			// IDs are cached.
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/google/analytics/containertag/common/Key;");
			// The managed string is copied into a new Java string as a local reference, which this
			// method must release.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The call's result is a local reference that is transferred to the returned wrapper,
			// while the argument is passed as a JValue holding the Java string handle.
			global::Com.Google.Analytics.Containertag.Common.Key __ret = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// The Java string is deleted only after the call has returned, because Java reads it
			// during the call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}
		
		/// <summary>
		/// Calls the Java enum's static values(), which returns the constants in their declaration
		/// order.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("values", "()[Lcom/google/analytics/containertag/common/Key;", "")]
		public static unsafe global::Com.Google.Analytics.Containertag.Common.Key[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/google/analytics/containertag/common/Key;");
			// GetArray copies the Java array into a managed array of Key wrappers and takes
			// ownership of the local array reference. The cast is needed because GetArray returns
			// an untyped Array.
			return (global::Com.Google.Analytics.Containertag.Common.Key[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Google.Analytics.Containertag.Common.Key));
		}

	}
}
