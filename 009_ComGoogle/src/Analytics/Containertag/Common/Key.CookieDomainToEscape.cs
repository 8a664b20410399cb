/*
 * Exposes 24 static constants of a Java enum named Key to C# as properties that read and write the
 * Java class's static fields through JNI. Every property works the same way. On first use it looks
 * up the JNI field ID by the Java field name and the type descriptor of Key, then caches it in a
 * per-field static. The getter fetches a local reference and turns it into a managed Key. The
 * setter turns a managed Key into a local reference, stores it, and then releases it. All of them
 * rely on class_ref already pointing at the Java class Key.
 */
using System;
using Android.Runtime;

namespace Com.Google.Analytics.Containertag.Common {
	/// <java-name>
	/// com/google/analytics/containertag/common/Key
	/// </java-name>
	public sealed partial class Key : global::Java.Lang.Enum {

		/// <summary>
		/// The string in RegisterAttribute and the name passed to GetStaticFieldID below both have
		/// to match the Java field exactly. The C# property name plays no part in the lookup, so
		/// renaming CookieDomain is harmless, but changing "COOKIE_DOMAIN" breaks the binding.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("COOKIE_DOMAIN")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CookieDomain {
			// The getter follows four steps: get the field ID, read the object reference, wrap it,
			// and hand ownership of the local reference to the wrapping call.
			get {
				// IntPtr.Zero marks "not looked up yet", because a valid JNI field ID is never
				// null. The lookup happens once, and every later call reuses the cached ID. If two
				// threads race here, both look up the same field and store the same ID.
				if (COOKIE_DOMAIN_jfieldId == IntPtr.Zero)
					COOKIE_DOMAIN_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "COOKIE_DOMAIN", "Lcom/google/analytics/containertag/common/Key;");
				// GetStaticObjectField returns a JNI local reference to the Key object held in the
				// static field. The reference is only valid until the current native frame ends or
				// until it is deleted.
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, COOKIE_DOMAIN_jfieldId);
				// With TransferLocalRef, GetObject takes over the local reference just read, so
				// the getter does not delete __ret itself. Deleting it here as well would release
				// the reference twice.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The setter looks up the field ID the same way as the getter, so whichever runs first
			// fills the shared cache field for both.
			set {
				if (COOKIE_DOMAIN_jfieldId == IntPtr.Zero)
					COOKIE_DOMAIN_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "COOKIE_DOMAIN", "Lcom/google/analytics/containertag/common/Key;");
				// ToLocalJniHandle gives the Java-side reference for the managed value as a new
				// local reference, which this setter owns and has to release.
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				// Writes the reference into the static field. From then on the field holds the
				// object on its own, so the local handle is no longer needed.
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, COOKIE_DOMAIN_jfieldId, __value);
				// The delete comes after SetStaticField. Deleting first would pass a dead handle
				// to the store. Leaving it out would let local references pile up when the setter
				// runs in a loop on one native frame.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Same pattern as CookieDomain, bound to the Java field COOKIE_EXPIRATION. It has its own
		/// cached ID in COOKIE_EXPIRATION_jfieldId, so looking up one constant never fills the
		/// cache of another.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("COOKIE_EXPIRATION")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CookieExpiration {
			get {
				// A zero COOKIE_EXPIRATION_jfieldId means this constant has not been touched yet.
				// The first get or set pays for the GetStaticFieldID call.
				if (COOKIE_EXPIRATION_jfieldId == IntPtr.Zero)
					COOKIE_EXPIRATION_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "COOKIE_EXPIRATION", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, COOKIE_EXPIRATION_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (COOKIE_EXPIRATION_jfieldId == IntPtr.Zero)
					COOKIE_EXPIRATION_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "COOKIE_EXPIRATION", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, COOKIE_EXPIRATION_jfieldId, __value);
				// The local reference from ToLocalJniHandle is released once the static field
				// holds the value.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Binds the Java field COOKIE_NAME. Its descriptor,
		/// "Lcom/google/analytics/containertag/common/Key;", is the JNI form of the class type Key:
		/// the package path uses slashes, starts with L and ends with a semicolon. It has to match
		/// the field's declared type or the lookup fails.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("COOKIE_NAME")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CookieName {
			get {
				if (COOKIE_NAME_jfieldId == IntPtr.Zero)
					COOKIE_NAME_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "COOKIE_NAME", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, COOKIE_NAME_jfieldId);
				// The returned Key owns the local reference from the previous line, as in every
				// getter in this class.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (COOKIE_NAME_jfieldId == IntPtr.Zero)
					COOKIE_NAME_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "COOKIE_NAME", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, COOKIE_NAME_jfieldId, __value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Binds the Java field COOKIE_PATH, with its ID cached in COOKIE_PATH_jfieldId. The getter
		/// returns a fresh managed view of whatever object the field holds at the time of the call.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("COOKIE_PATH")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CookiePath {
			get {
				if (COOKIE_PATH_jfieldId == IntPtr.Zero)
					COOKIE_PATH_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "COOKIE_PATH", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, COOKIE_PATH_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (COOKIE_PATH_jfieldId == IntPtr.Zero)
					COOKIE_PATH_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "COOKIE_PATH", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, COOKIE_PATH_jfieldId, __value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// The Java name COOKIE_PATH_COPY becomes the PascalCase CookiePathCopy by dropping the
		/// underscores and capitalising each word. This gives a worked check of the naming pattern:
		/// COOKIE + PATH + COPY gives Cookie + Path + Copy.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("COOKIE_PATH_COPY")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CookiePathCopy {
			get {
				if (COOKIE_PATH_COPY_jfieldId == IntPtr.Zero)
					COOKIE_PATH_COPY_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "COOKIE_PATH_COPY", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, COOKIE_PATH_COPY_jfieldId);
				// The value is read again from Java on every get, with no managed copy kept
				// between calls. A value written through the setter is therefore seen by the next
				// get.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (COOKIE_PATH_COPY_jfieldId == IntPtr.Zero)
					COOKIE_PATH_COPY_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "COOKIE_PATH_COPY", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, COOKIE_PATH_COPY_jfieldId, __value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Binds the Java field COUNTRY. The field ID is looked up by the exact name "COUNTRY"
		/// against class_ref, the same Java class that the descriptor names as the field's type.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("COUNTRY")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Country {
			get {
				if (COUNTRY_jfieldId == IntPtr.Zero)
					COUNTRY_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "COUNTRY", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, COUNTRY_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (COUNTRY_jfieldId == IntPtr.Zero)
					COUNTRY_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "COUNTRY", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, COUNTRY_jfieldId, __value);
				// The handle is deleted only after SetStaticField returns, which keeps the
				// store-then-release order used throughout.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Binds the Java field CURRENCY_CODE. Like the other accessors, it has no lock and no null
		/// check of its own; it passes the value straight through JNI.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("CURRENCY_CODE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CurrencyCode {
			get {
				if (CURRENCY_CODE_jfieldId == IntPtr.Zero)
					CURRENCY_CODE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "CURRENCY_CODE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, CURRENCY_CODE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (CURRENCY_CODE_jfieldId == IntPtr.Zero)
					CURRENCY_CODE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "CURRENCY_CODE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, CURRENCY_CODE_jfieldId, __value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Binds the Java field CUSTOMER_ID. The getter and setter share CUSTOMER_ID_jfieldId, so
		/// whichever runs first fills the cache for both.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("CUSTOMER_ID")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CustomerId {
			get {
				if (CUSTOMER_ID_jfieldId == IntPtr.Zero)
					CUSTOMER_ID_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "CUSTOMER_ID", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, CUSTOMER_ID_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (CUSTOMER_ID_jfieldId == IntPtr.Zero)
					CUSTOMER_ID_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "CUSTOMER_ID", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, CUSTOMER_ID_jfieldId, __value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// The Java field CUSTOM_VARS maps to CustomVars. The words keep the order of the Java
		/// name, so CUSTOM_VARS and CUSTOMER_ID do not collide even though both start with CUSTOM.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("CUSTOM_VARS")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CustomVars {
			get {
				if (CUSTOM_VARS_jfieldId == IntPtr.Zero)
					CUSTOM_VARS_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "CUSTOM_VARS", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, CUSTOM_VARS_jfieldId);
				// GetObject turns the raw handle into a managed Key, taking ownership of the local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (CUSTOM_VARS_jfieldId == IntPtr.Zero)
					CUSTOM_VARS_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "CUSTOM_VARS", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, CUSTOM_VARS_jfieldId, __value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Binds the Java field DATA_PROVIDER_ID. Three words give DataProviderId, following the
		/// same mapping rule as COOKIE_PATH_COPY.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("DATA_PROVIDER_ID")]
		public static global::Com.Google.Analytics.Containertag.Common.Key DataProviderId {
			get {
				if (DATA_PROVIDER_ID_jfieldId == IntPtr.Zero)
					DATA_PROVIDER_ID_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DATA_PROVIDER_ID", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, DATA_PROVIDER_ID_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DATA_PROVIDER_ID_jfieldId == IntPtr.Zero)
					DATA_PROVIDER_ID_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DATA_PROVIDER_ID", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, DATA_PROVIDER_ID_jfieldId, __value);
				// Releasing the local reference here keeps the per-frame local reference table
				// from growing with each assignment.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Binds the Java field DEBUG, a single-word name, so the property is simply Debug. It has
		/// its own DEBUG_jfieldId cache like every other constant.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("DEBUG")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Debug {
			get {
				if (DEBUG_jfieldId == IntPtr.Zero)
					DEBUG_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DEBUG", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, DEBUG_jfieldId);
				// The result comes from the Java static field at call time, so a get always
				// reflects the latest set on DEBUG.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DEBUG_jfieldId == IntPtr.Zero)
					DEBUG_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DEBUG", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, DEBUG_jfieldId, __value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Binds the Java field DECORATE_FORM. It follows the standard flow: a lazy field ID, then
		/// a read or write, then the local reference handed off or released.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("DECORATE_FORM")]
		public static global::Com.Google.Analytics.Containertag.Common.Key DecorateForm {
			get {
				if (DECORATE_FORM_jfieldId == IntPtr.Zero)
					DECORATE_FORM_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DECORATE_FORM", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, DECORATE_FORM_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DECORATE_FORM_jfieldId == IntPtr.Zero)
					DECORATE_FORM_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DECORATE_FORM", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, DECORATE_FORM_jfieldId, __value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Binds the Java field DECORATE_LINK. Its field ID cache is separate from DECORATE_FORM's
		/// even though the names share a prefix.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("DECORATE_LINK")]
		public static global::Com.Google.Analytics.Containertag.Common.Key DecorateLink {
			get {
				if (DECORATE_LINK_jfieldId == IntPtr.Zero)
					DECORATE_LINK_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DECORATE_LINK", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, DECORATE_LINK_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DECORATE_LINK_jfieldId == IntPtr.Zero)
					DECORATE_LINK_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DECORATE_LINK", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, DECORATE_LINK_jfieldId, __value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Binds the Java field DEFAULT_PAGES, looked up by name and by the Key type descriptor
		/// against class_ref.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("DEFAULT_PAGES")]
		public static global::Com.Google.Analytics.Containertag.Common.Key DefaultPages {
			get {
				if (DEFAULT_PAGES_jfieldId == IntPtr.Zero)
					DEFAULT_PAGES_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DEFAULT_PAGES", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, DEFAULT_PAGES_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DEFAULT_PAGES_jfieldId == IntPtr.Zero)
					DEFAULT_PAGES_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DEFAULT_PAGES", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, DEFAULT_PAGES_jfieldId, __value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Binds the Java field DEFAULT_VALUE. The getter and setter share DEFAULT_VALUE_jfieldId,
		/// and the first of them to run performs the lookup.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("DEFAULT_VALUE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key DefaultValue {
			get {
				if (DEFAULT_VALUE_jfieldId == IntPtr.Zero)
					DEFAULT_VALUE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DEFAULT_VALUE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, DEFAULT_VALUE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DEFAULT_VALUE_jfieldId == IntPtr.Zero)
					DEFAULT_VALUE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DEFAULT_VALUE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, DEFAULT_VALUE_jfieldId, __value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Binds the Java field DETECT_FLASH, exposed as DetectFlash. Editing the name literal in
		/// one of its two lookups but not the other would leave the getter and setter bound
		/// differently.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("DETECT_FLASH")]
		public static global::Com.Google.Analytics.Containertag.Common.Key DetectFlash {
			get {
				if (DETECT_FLASH_jfieldId == IntPtr.Zero)
					DETECT_FLASH_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DETECT_FLASH", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, DETECT_FLASH_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DETECT_FLASH_jfieldId == IntPtr.Zero)
					DETECT_FLASH_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DETECT_FLASH", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, DETECT_FLASH_jfieldId, __value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Binds the Java field DETECT_TITLE. As elsewhere, the local reference read by the getter
		/// passes to GetObject, and the setter's handle is deleted after the store.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("DETECT_TITLE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key DetectTitle {
			get {
				if (DETECT_TITLE_jfieldId == IntPtr.Zero)
					DETECT_TITLE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DETECT_TITLE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, DETECT_TITLE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DETECT_TITLE_jfieldId == IntPtr.Zero)
					DETECT_TITLE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DETECT_TITLE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, DETECT_TITLE_jfieldId, __value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Binds the Java field DIMENSION through DIMENSION_jfieldId, cached on first get or set.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("DIMENSION")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Dimension {
			get {
				if (DIMENSION_jfieldId == IntPtr.Zero)
					DIMENSION_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DIMENSION", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, DIMENSION_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DIMENSION_jfieldId == IntPtr.Zero)
					DIMENSION_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DIMENSION", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, DIMENSION_jfieldId, __value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Binds the Java field DOMAIN_NAME. It is a distinct constant from COOKIE_DOMAIN, with its
		/// own field name and its own cached ID.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("DOMAIN_NAME")]
		public static global::Com.Google.Analytics.Containertag.Common.Key DomainName {
			get {
				if (DOMAIN_NAME_jfieldId == IntPtr.Zero)
					DOMAIN_NAME_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DOMAIN_NAME", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, DOMAIN_NAME_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DOMAIN_NAME_jfieldId == IntPtr.Zero)
					DOMAIN_NAME_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DOMAIN_NAME", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, DOMAIN_NAME_jfieldId, __value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Binds the Java field DOUBLE_CLICK, exposed as DoubleClick by the same word-by-word
		/// mapping.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("DOUBLE_CLICK")]
		public static global::Com.Google.Analytics.Containertag.Common.Key DoubleClick {
			get {
				if (DOUBLE_CLICK_jfieldId == IntPtr.Zero)
					DOUBLE_CLICK_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DOUBLE_CLICK", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, DOUBLE_CLICK_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DOUBLE_CLICK_jfieldId == IntPtr.Zero)
					DOUBLE_CLICK_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "DOUBLE_CLICK", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, DOUBLE_CLICK_jfieldId, __value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Binds the Java field ELEMENT. Its getter and setter follow the same lookup, access and
		/// reference-handling order as CookieDomain.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("ELEMENT")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Element {
			get {
				if (ELEMENT_jfieldId == IntPtr.Zero)
					ELEMENT_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "ELEMENT", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, ELEMENT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ELEMENT_jfieldId == IntPtr.Zero)
					ELEMENT_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "ELEMENT", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, ELEMENT_jfieldId, __value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Binds the Java field EMAIL. The value is a Key constant, not a string, as the field
		/// descriptor in the lookup shows.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("EMAIL")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Email {
			get {
				if (EMAIL_jfieldId == IntPtr.Zero)
					EMAIL_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "EMAIL", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, EMAIL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (EMAIL_jfieldId == IntPtr.Zero)
					EMAIL_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "EMAIL", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, EMAIL_jfieldId, __value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Binds the Java field EMPLOYEE_RANGE, with its ID cached in EMPLOYEE_RANGE_jfieldId after
		/// the first access.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("EMPLOYEE_RANGE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key EmployeeRange {
			get {
				if (EMPLOYEE_RANGE_jfieldId == IntPtr.Zero)
					EMPLOYEE_RANGE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "EMPLOYEE_RANGE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, EMPLOYEE_RANGE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (EMPLOYEE_RANGE_jfieldId == IntPtr.Zero)
					EMPLOYEE_RANGE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "EMPLOYEE_RANGE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, EMPLOYEE_RANGE_jfieldId, __value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Binds the Java field ESCAPE, the last constant here. It follows the same pattern: a lazy
		/// field ID, the getter handing its local reference to GetObject, and the setter deleting
		/// its handle after the store.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("ESCAPE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Escape {
			get {
				if (ESCAPE_jfieldId == IntPtr.Zero)
					ESCAPE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "ESCAPE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, ESCAPE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ESCAPE_jfieldId == IntPtr.Zero)
					ESCAPE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "ESCAPE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, ESCAPE_jfieldId, __value);
				// As in every setter here, this delete releases only the temporary local handle.
				// The static field keeps its own reference to the stored object.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__value);
			}
		}
	}
}
