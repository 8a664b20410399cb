/*
 * Exposes the static fields of the Java enum `Key`, from `LABEL` through `PAGE`, as C# static
 * properties that read and write the fields over JNI. Each getter works in three steps: it
 * resolves the JNI field ID on first use and caches it in that field's own `*_jfieldId` slot,
 * reads the object through `class_ref`, and wraps the returned local reference in a managed `Key`.
 * Each setter resolves the ID the same way, turns the managed value into a local JNI handle,
 * writes it into the static field and then frees that handle. Every accessor does its own lookup,
 * so the properties can be used in any order.
 */
using Android.Runtime;
using System;
using Com.Google.Analytics.Containertag.Common;
using Com.Google.Analytics.Containertag.Proto;
namespace Com.Google.Analytics.Containertag.Common
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']"
	public sealed partial class Key : global::Java.Lang.Enum
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='LABEL']"
		[Register ("LABEL")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Label {
			// Returns the managed wrapper for the Java object currently stored in the static
			// `LABEL` field.
			get {
				// `IntPtr.Zero` means the ID has not been resolved yet. On the first access the
				// lookup runs and stores the ID, and later accesses skip it. For example, reading
				// `Label` twice costs one `GetStaticFieldID` call and two field reads.
				if (LABEL_jfieldId == IntPtr.Zero)
					LABEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LABEL", "Lcom/google/analytics/containertag/common/Key;");
				// The JNI read returns a fresh local reference, so the handle is only valid until
				// it is released; it must not be stored beyond this call.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LABEL_jfieldId);
				// `TransferLocalRef` hands ownership of the local reference to `GetObject`, which
				// releases it. That is why this getter has no `DeleteLocalRef`; adding one here
				// would free the handle a second time.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes a managed `Key` into the Java static field. Because it looks up the field ID
			// itself, it works even if the getter has never been called.
			set {
				// This is the same lazy lookup as in the getter, and both accessors share the one
				// cached ID in `LABEL_jfieldId`.
				if (LABEL_jfieldId == IntPtr.Zero)
					LABEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LABEL", "Lcom/google/analytics/containertag/common/Key;");
				// JNI calls take handles, not managed wrappers, so the value is first turned into
				// a new local reference that this setter owns.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				// Java keeps its own reference to the object once it is stored in the field, so
				// the local handle is no longer needed after this call.
				JNIEnv.SetStaticField (class_ref, LABEL_jfieldId, local_value);
				// This must come after `SetStaticField`, because deleting the handle first would
				// pass an invalid handle to the write. Without the delete, each call to the setter
				// would leave one local reference behind.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='LANGUAGE']"
		[Register ("LANGUAGE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Language {
			// Reads `LANGUAGE` with the same lazy-ID, read and wrap sequence as `Label`.
			get {
				// The first access resolves the ID against `class_ref` using the JNI type
				// descriptor for a `Key` object. After that, the cached value is reused.
				if (LANGUAGE_jfieldId == IntPtr.Zero)
					LANGUAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LANGUAGE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LANGUAGE_jfieldId);
				// Ownership of `__ret` passes to the wrapper here, so nothing is freed by hand.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Stores a managed `Key` into `LANGUAGE`.
			set {
				if (LANGUAGE_jfieldId == IntPtr.Zero)
					LANGUAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LANGUAGE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				// `local_value` is owned by this setter and is still valid at this point, which is
				// why the write must come before the delete below.
				JNIEnv.SetStaticField (class_ref, LANGUAGE_jfieldId, local_value);
				// Releases the handle created two steps earlier. Java keeps the stored object
				// through the field itself.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='LINK']"
		[Register ("LINK")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Link {
			// Reads the `LINK` static field. The returned object is whatever Java currently holds
			// there.
			get {
				// `LINK_jfieldId` is the cache for this field only; each property keeps its own
				// slot, so resolving `Label` does not resolve `Link`.
				if (LINK_jfieldId == IntPtr.Zero)
					LINK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LINK", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LINK_jfieldId);
				// The wrapper takes over `__ret` through `TransferLocalRef`.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Replaces the `Key` object held in Java's `LINK` field.
			set {
				if (LINK_jfieldId == IntPtr.Zero)
					LINK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LINK", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, LINK_jfieldId, local_value);
				// Freeing the local reference right after the write keeps repeated sets from
				// piling up local references in the current JNI frame.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='LINK_BY_POST']"
		[Register ("LINK_BY_POST")]
		public static global::Com.Google.Analytics.Containertag.Common.Key LinkByPost {
			// Reads `LINK_BY_POST`. The C# name is the Java field name converted to Pascal case,
			// and the `Register` attribute keeps the Java name.
			get {
				// The string passed to the lookup must match the Java field name exactly. A
				// mismatch makes the lookup fail, and no ID gets cached.
				if (LINK_BY_POST_jfieldId == IntPtr.Zero)
					LINK_BY_POST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LINK_BY_POST", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LINK_BY_POST_jfieldId);
				// The local reference's ownership moves to the returned wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `LINK_BY_POST`, using the same create, set and delete handle sequence as the
			// other setters.
			set {
				if (LINK_BY_POST_jfieldId == IntPtr.Zero)
					LINK_BY_POST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LINK_BY_POST", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, LINK_BY_POST_jfieldId, local_value);
				// Releases the setter's own local handle after Java has stored the object.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='LINK_ID']"
		[Register ("LINK_ID")]
		public static global::Com.Google.Analytics.Containertag.Common.Key LinkId {
			// Reads `LINK_ID` through the cached field ID.
			get {
				// Both the getter and the setter go through this check, so whichever runs first
				// pays the lookup cost.
				if (LINK_ID_jfieldId == IntPtr.Zero)
					LINK_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LINK_ID", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LINK_ID_jfieldId);
				// `TransferLocalRef` means this getter does not free `__ret` itself.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Stores a `Key` into `LINK_ID`.
			set {
				if (LINK_ID_jfieldId == IntPtr.Zero)
					LINK_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LINK_ID", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, LINK_ID_jfieldId, local_value);
				// Deletes only the local handle made for the call. The object stays reachable from
				// the static field.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='LIVE_ONLY']"
		[Register ("LIVE_ONLY")]
		public static global::Com.Google.Analytics.Containertag.Common.Key LiveOnly {
			// Reads `LIVE_ONLY`, resolving its ID on first use.
			get {
				if (LIVE_ONLY_jfieldId == IntPtr.Zero)
					LIVE_ONLY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIVE_ONLY", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LIVE_ONLY_jfieldId);
				// The wrapper owns the local reference from here on.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `LIVE_ONLY`.
			set {
				if (LIVE_ONLY_jfieldId == IntPtr.Zero)
					LIVE_ONLY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIVE_ONLY", "Lcom/google/analytics/containertag/common/Key;");
				// A new local reference is created for each set, and it is released on the last
				// line of this setter.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, LIVE_ONLY_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='LOCAL_GIF_PATH']"
		[Register ("LOCAL_GIF_PATH")]
		public static global::Com.Google.Analytics.Containertag.Common.Key LocalGifPath {
			// Reads `LOCAL_GIF_PATH`.
			get {
				// A zero ID triggers the lookup, and a non-zero ID is used as is.
				if (LOCAL_GIF_PATH_jfieldId == IntPtr.Zero)
					LOCAL_GIF_PATH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LOCAL_GIF_PATH", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LOCAL_GIF_PATH_jfieldId);
				// The local reference is passed to the wrapper together with its ownership.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `LOCAL_GIF_PATH`.
			set {
				if (LOCAL_GIF_PATH_jfieldId == IntPtr.Zero)
					LOCAL_GIF_PATH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LOCAL_GIF_PATH", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, LOCAL_GIF_PATH_jfieldId, local_value);
				// The handle must be freed here because this setter created it on the line that
				// converts the value.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='LOCATION']"
		[Register ("LOCATION")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Location {
			// Reads `LOCATION`.
			get {
				if (LOCATION_jfieldId == IntPtr.Zero)
					LOCATION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LOCATION", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LOCATION_jfieldId);
				// No manual release is needed, because `TransferLocalRef` covers it.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `LOCATION`.
			set {
				if (LOCATION_jfieldId == IntPtr.Zero)
					LOCATION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LOCATION", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, LOCATION_jfieldId, local_value);
				// This step comes last because the write needs the handle alive.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='METRIC']"
		[Register ("METRIC")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Metric {
			// Reads `METRIC`.
			get {
				// `METRIC_jfieldId` starts at `IntPtr.Zero`, and it changes only when the lookup
				// stores a resolved ID.
				if (METRIC_jfieldId == IntPtr.Zero)
					METRIC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "METRIC", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, METRIC_jfieldId);
				// The returned wrapper takes ownership of the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `METRIC`.
			set {
				if (METRIC_jfieldId == IntPtr.Zero)
					METRIC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "METRIC", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, METRIC_jfieldId, local_value);
				// Releases the temporary local handle after the store.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='NAME']"
		[Register ("NAME")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Name {
			// Reads `NAME`.
			get {
				if (NAME_jfieldId == IntPtr.Zero)
					NAME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NAME", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NAME_jfieldId);
				// The local reference transfers to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `NAME`.
			set {
				if (NAME_jfieldId == IntPtr.Zero)
					NAME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NAME", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NAME_jfieldId, local_value);
				// Removes the local reference this setter created, leaving the field's own
				// reference in place.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='NAMESPACE_CODE']"
		[Register ("NAMESPACE_CODE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key NamespaceCode {
			// Reads `NAMESPACE_CODE`.
			get {
				if (NAMESPACE_CODE_jfieldId == IntPtr.Zero)
					NAMESPACE_CODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NAMESPACE_CODE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NAMESPACE_CODE_jfieldId);
				// Ownership of the local reference goes to the managed wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `NAMESPACE_CODE`.
			set {
				if (NAMESPACE_CODE_jfieldId == IntPtr.Zero)
					NAMESPACE_CODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NAMESPACE_CODE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NAMESPACE_CODE_jfieldId, local_value);
				// This deletion is paired with the `ToLocalJniHandle` call above. Removing either
				// line on its own would either leak a reference or free one that was never
				// created.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='NAMESPACE_ID']"
		[Register ("NAMESPACE_ID")]
		public static global::Com.Google.Analytics.Containertag.Common.Key NamespaceId {
			// Reads `NAMESPACE_ID`.
			get {
				// This is the same first-use lookup used by every property here, keyed by the
				// exact Java field name.
				if (NAMESPACE_ID_jfieldId == IntPtr.Zero)
					NAMESPACE_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NAMESPACE_ID", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NAMESPACE_ID_jfieldId);
				// The wrapper takes over the reference returned by JNI.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `NAMESPACE_ID`.
			set {
				if (NAMESPACE_ID_jfieldId == IntPtr.Zero)
					NAMESPACE_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NAMESPACE_ID", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NAMESPACE_ID_jfieldId, local_value);
				// Frees the call's own local handle.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='NAMESPACE_VALUE']"
		[Register ("NAMESPACE_VALUE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key NamespaceValue {
			// Reads `NAMESPACE_VALUE`.
			get {
				if (NAMESPACE_VALUE_jfieldId == IntPtr.Zero)
					NAMESPACE_VALUE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NAMESPACE_VALUE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NAMESPACE_VALUE_jfieldId);
				// The local reference is handed to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `NAMESPACE_VALUE`.
			set {
				if (NAMESPACE_VALUE_jfieldId == IntPtr.Zero)
					NAMESPACE_VALUE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NAMESPACE_VALUE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NAMESPACE_VALUE_jfieldId, local_value);
				// The local handle is released once Java holds the value.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='NONINTERACTION']"
		[Register ("NONINTERACTION")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Noninteraction {
			// Reads `NONINTERACTION`.
			get {
				if (NONINTERACTION_jfieldId == IntPtr.Zero)
					NONINTERACTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONINTERACTION", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NONINTERACTION_jfieldId);
				// Ownership moves to the wrapper, so there is no delete here.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `NONINTERACTION`.
			set {
				if (NONINTERACTION_jfieldId == IntPtr.Zero)
					NONINTERACTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONINTERACTION", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NONINTERACTION_jfieldId, local_value);
				// Releases the temporary local reference.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='NOT_DEFAULT_MACRO']"
		[Register ("NOT_DEFAULT_MACRO")]
		public static global::Com.Google.Analytics.Containertag.Common.Key NotDefaultMacro {
			// Reads `NOT_DEFAULT_MACRO`.
			get {
				if (NOT_DEFAULT_MACRO_jfieldId == IntPtr.Zero)
					NOT_DEFAULT_MACRO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_DEFAULT_MACRO", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOT_DEFAULT_MACRO_jfieldId);
				// The returned local reference is owned by the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `NOT_DEFAULT_MACRO`.
			set {
				if (NOT_DEFAULT_MACRO_jfieldId == IntPtr.Zero)
					NOT_DEFAULT_MACRO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_DEFAULT_MACRO", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NOT_DEFAULT_MACRO_jfieldId, local_value);
				// Frees the handle after the write has used it.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='NO_PADDING']"
		[Register ("NO_PADDING")]
		public static global::Com.Google.Analytics.Containertag.Common.Key NoPadding {
			// Reads `NO_PADDING`.
			get {
				if (NO_PADDING_jfieldId == IntPtr.Zero)
					NO_PADDING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NO_PADDING", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NO_PADDING_jfieldId);
				// The wrapper receives the local reference and its ownership.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `NO_PADDING`.
			set {
				if (NO_PADDING_jfieldId == IntPtr.Zero)
					NO_PADDING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NO_PADDING", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NO_PADDING_jfieldId, local_value);
				// Releases the local handle this setter created.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='NUMBER']"
		[Register ("NUMBER")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Number {
			// Reads `NUMBER`.
			get {
				if (NUMBER_jfieldId == IntPtr.Zero)
					NUMBER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NUMBER", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NUMBER_jfieldId);
				// The local reference passes to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `NUMBER`.
			set {
				if (NUMBER_jfieldId == IntPtr.Zero)
					NUMBER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NUMBER", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NUMBER_jfieldId, local_value);
				// The setter deletes only the handle it made itself.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='OPTOUT']"
		[Register ("OPTOUT")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Optout {
			// Reads `OPTOUT`.
			get {
				if (OPTOUT_jfieldId == IntPtr.Zero)
					OPTOUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OPTOUT", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OPTOUT_jfieldId);
				// `TransferLocalRef` hands the reference to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `OPTOUT`.
			set {
				if (OPTOUT_jfieldId == IntPtr.Zero)
					OPTOUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OPTOUT", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, OPTOUT_jfieldId, local_value);
				// Frees the temporary handle after storing.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='ORDER']"
		[Register ("ORDER")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Order {
			// Reads `ORDER`.
			get {
				if (ORDER_jfieldId == IntPtr.Zero)
					ORDER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ORDER", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ORDER_jfieldId);
				// The wrapper owns the local reference after this call.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `ORDER`.
			set {
				if (ORDER_jfieldId == IntPtr.Zero)
					ORDER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ORDER", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ORDER_jfieldId, local_value);
				// Releases the handle once the static field holds the object.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='ORDER_ID']"
		[Register ("ORDER_ID")]
		public static global::Com.Google.Analytics.Containertag.Common.Key OrderId {
			// Reads `ORDER_ID`.
			get {
				if (ORDER_ID_jfieldId == IntPtr.Zero)
					ORDER_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ORDER_ID", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ORDER_ID_jfieldId);
				// Ownership of the local reference passes to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `ORDER_ID`.
			set {
				if (ORDER_ID_jfieldId == IntPtr.Zero)
					ORDER_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ORDER_ID", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ORDER_ID_jfieldId, local_value);
				// Deletes the setter's local handle.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='ORDER_VALUE']"
		[Register ("ORDER_VALUE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key OrderValue {
			// Reads `ORDER_VALUE`.
			get {
				if (ORDER_VALUE_jfieldId == IntPtr.Zero)
					ORDER_VALUE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ORDER_VALUE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ORDER_VALUE_jfieldId);
				// The returned reference is owned by the managed wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `ORDER_VALUE`.
			set {
				if (ORDER_VALUE_jfieldId == IntPtr.Zero)
					ORDER_VALUE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ORDER_VALUE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ORDER_VALUE_jfieldId, local_value);
				// Frees the local reference after the store.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='ORDINAL']"
		[Register ("ORDINAL")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Ordinal {
			// Reads the static field registered as `ORDINAL`.
			get {
				if (ORDINAL_jfieldId == IntPtr.Zero)
					ORDINAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ORDINAL", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ORDINAL_jfieldId);
				// The wrapper takes over the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `ORDINAL`.
			set {
				if (ORDINAL_jfieldId == IntPtr.Zero)
					ORDINAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ORDINAL", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ORDINAL_jfieldId, local_value);
				// Releases the temporary handle.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='ORGANIC']"
		[Register ("ORGANIC")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Organic {
			// Reads `ORGANIC`.
			get {
				if (ORGANIC_jfieldId == IntPtr.Zero)
					ORGANIC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ORGANIC", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ORGANIC_jfieldId);
				// Ownership moves to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `ORGANIC`.
			set {
				if (ORGANIC_jfieldId == IntPtr.Zero)
					ORGANIC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ORGANIC", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ORGANIC_jfieldId, local_value);
				// Deletes the local handle made for this write.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='OUTPUT_FORMAT']"
		[Register ("OUTPUT_FORMAT")]
		public static global::Com.Google.Analytics.Containertag.Common.Key OutputFormat {
			// Reads `OUTPUT_FORMAT`.
			get {
				if (OUTPUT_FORMAT_jfieldId == IntPtr.Zero)
					OUTPUT_FORMAT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OUTPUT_FORMAT", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OUTPUT_FORMAT_jfieldId);
				// The local reference passes to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `OUTPUT_FORMAT`.
			set {
				if (OUTPUT_FORMAT_jfieldId == IntPtr.Zero)
					OUTPUT_FORMAT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OUTPUT_FORMAT", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, OUTPUT_FORMAT_jfieldId, local_value);
				// Frees the handle after Java stores the object.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='PAGE']"
		[Register ("PAGE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Page {
			// Reads `PAGE`, which is the last field exposed here. It follows the same resolve,
			// read and wrap steps as every other property.
			get {
				if (PAGE_jfieldId == IntPtr.Zero)
					PAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PAGE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PAGE_jfieldId);
				// The wrapper owns the returned reference.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes `PAGE`.
			set {
				if (PAGE_jfieldId == IntPtr.Zero)
					PAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PAGE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PAGE_jfieldId, local_value);
				// Releases the local handle, completing the create, set and delete sequence.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
	}
}
