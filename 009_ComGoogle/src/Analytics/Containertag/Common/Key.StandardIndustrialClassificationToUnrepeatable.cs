/*
 * Exposes static `Key` constants held by a Java class as C# static properties, each reading or
 * writing one Java static field through JNI. Every property follows the same steps: on first use
 * it resolves the field's JNI ID by name and type descriptor, and caches it in its own static
 * field for later reads and writes. Reads wrap the returned local reference in a managed `Key` and
 * hand ownership of that reference to the wrapper lookup. Writes turn the managed value into a
 * temporary local reference, store it into the Java field and delete it. All properties share
 * `class_ref`, which must refer to the Java class that declares these fields, because every lookup
 * and access is made against it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Analytics.Containertag.Common {
	public sealed partial class Key : Java.Lang.Enum {
		/// <summary>
		/// `Register` ties this property to the Java field `STANDARD_INDUSTRIAL_CLASSIFICATION`.
		/// The same name is repeated as a string in both accessors, so a rename has to change all
		/// three places together.
		/// </summary>
		[global::Android.Runtime.Register ("STANDARD_INDUSTRIAL_CLASSIFICATION")]
		public static Key StandardIndustrialClassification {
			get {
				// A zero ID means the field has not been looked up yet. Resolving it once avoids a
				// name-and-signature search on every access. A field ID stays valid while its
				// class is loaded, so two threads racing through this check would each store a
				// valid ID for the same field.
				if (STANDARD_INDUSTRIAL_CLASSIFICATION_jfieldId == IntPtr.Zero)
					STANDARD_INDUSTRIAL_CLASSIFICATION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "STANDARD_INDUSTRIAL_CLASSIFICATION", "Lcom/google/analytics/containertag/common/Key;");
				// `GetStaticObjectField` returns a new JNI local reference to the object currently
				// in the Java field, or a zero handle when the field holds null.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, STANDARD_INDUSTRIAL_CLASSIFICATION_jfieldId);
				// `TransferLocalRef` hands the local reference to the wrapper lookup, which
				// becomes responsible for freeing it. Deleting `__ret` here as well would free it
				// twice.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The setter shares the getter's lazily cached ID, so whichever accessor runs first
			// fills the cache for both.
			set {
				if (STANDARD_INDUSTRIAL_CLASSIFICATION_jfieldId == IntPtr.Zero)
					STANDARD_INDUSTRIAL_CLASSIFICATION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "STANDARD_INDUSTRIAL_CLASSIFICATION", "Lcom/google/analytics/containertag/common/Key;");
				// Unlike the getter's handle, this local reference is owned by the setter itself
				// and is not handed to any wrapper.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, STANDARD_INDUSTRIAL_CLASSIFICATION_jfieldId, __ret);
				// The reference is freed right after the store because the Java field now holds
				// the object. Without this delete, each assignment would leave a local reference
				// in the current JNI frame. Repeated writes from native code that does not return
				// to Java could then fill the local reference table.
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to the Java field `STRIP_WWW`. Its ID is cached in `STRIP_WWW_jfieldId`, apart
		/// from every other property's cache, so resolving one field never resolves another.
		/// </summary>
		[global::Android.Runtime.Register ("STRIP_WWW")]
		public static Key StripWww {
			get {
				// Worked case: on the first read `STRIP_WWW_jfieldId` is zero, so the lookup runs
				// and stores the ID. A second read finds it nonzero and goes straight to
				// `GetStaticObjectField`.
				if (STRIP_WWW_jfieldId == IntPtr.Zero)
					STRIP_WWW_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "STRIP_WWW", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, STRIP_WWW_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (STRIP_WWW_jfieldId == IntPtr.Zero)
					STRIP_WWW_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "STRIP_WWW", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, STRIP_WWW_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `TAG_ID`. No property here keeps the `Key` value itself, so each read goes back
		/// to the Java field and sees whatever was last stored there, from either side.
		/// </summary>
		[global::Android.Runtime.Register ("TAG_ID")]
		public static Key TagId {
			get {
				if (TAG_ID_jfieldId == IntPtr.Zero)
					TAG_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TAG_ID", "Lcom/google/analytics/containertag/common/Key;");
				// The field is read anew each time, so two reads can return different wrappers if
				// the Java field was reassigned between them.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TAG_ID_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TAG_ID_jfieldId == IntPtr.Zero)
					TAG_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TAG_ID", "Lcom/google/analytics/containertag/common/Key;");
				// The local handle exists only for the duration of this setter. Nothing beyond the
				// Java field keeps a reference to `value` through it.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TAG_ID_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `TARGET_URL`; same lookup, read and write steps as the properties above.
		/// </summary>
		[global::Android.Runtime.Register ("TARGET_URL")]
		public static Key TargetUrl {
			get {
				// The ID is cached per field, not per property accessor, which is why getter and
				// setter test and fill the same `TARGET_URL_jfieldId`.
				if (TARGET_URL_jfieldId == IntPtr.Zero)
					TARGET_URL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TARGET_URL", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TARGET_URL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TARGET_URL_jfieldId == IntPtr.Zero)
					TARGET_URL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TARGET_URL", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TARGET_URL_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `TIMING_CATEGORY`. The managed name is the Java field name in Pascal case
		/// without underscores. The Java spelling is kept only in the attribute and the lookup
		/// strings.
		/// </summary>
		[global::Android.Runtime.Register ("TIMING_CATEGORY")]
		public static Key TimingCategory {
			get {
				if (TIMING_CATEGORY_jfieldId == IntPtr.Zero)
					TIMING_CATEGORY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TIMING_CATEGORY", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TIMING_CATEGORY_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TIMING_CATEGORY_jfieldId == IntPtr.Zero)
					TIMING_CATEGORY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TIMING_CATEGORY", "Lcom/google/analytics/containertag/common/Key;");
				// The value is converted to a JNI handle before the store because `SetStaticField`
				// works on JNI references, not on managed objects.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TIMING_CATEGORY_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `TIMING_LABEL`.
		/// </summary>
		[global::Android.Runtime.Register ("TIMING_LABEL")]
		public static Key TimingLabel {
			get {
				if (TIMING_LABEL_jfieldId == IntPtr.Zero)
					TIMING_LABEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TIMING_LABEL", "Lcom/google/analytics/containertag/common/Key;");
				// The handle passed on here is a local reference, valid only in the current native
				// frame, so it is wrapped at once rather than kept.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TIMING_LABEL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TIMING_LABEL_jfieldId == IntPtr.Zero)
					TIMING_LABEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TIMING_LABEL", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TIMING_LABEL_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `TIMING_SAMPLE_RATE`. The field's type in the descriptor is `Key`, not a
		/// number, so this property yields a `Key` constant, not a rate value.
		/// </summary>
		[global::Android.Runtime.Register ("TIMING_SAMPLE_RATE")]
		public static Key TimingSampleRate {
			get {
				if (TIMING_SAMPLE_RATE_jfieldId == IntPtr.Zero)
					TIMING_SAMPLE_RATE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TIMING_SAMPLE_RATE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TIMING_SAMPLE_RATE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TIMING_SAMPLE_RATE_jfieldId == IntPtr.Zero)
					TIMING_SAMPLE_RATE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TIMING_SAMPLE_RATE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TIMING_SAMPLE_RATE_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `TIMING_VALUE`.
		/// </summary>
		[global::Android.Runtime.Register ("TIMING_VALUE")]
		public static Key TimingValue {
			get {
				if (TIMING_VALUE_jfieldId == IntPtr.Zero)
					TIMING_VALUE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TIMING_VALUE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TIMING_VALUE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TIMING_VALUE_jfieldId == IntPtr.Zero)
					TIMING_VALUE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TIMING_VALUE", "Lcom/google/analytics/containertag/common/Key;");
				// Order matters here: the handle is created, stored, then deleted. Deleting before
				// the store would pass a freed reference to `SetStaticField`.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TIMING_VALUE_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `TIMING_VAR`.
		/// </summary>
		[global::Android.Runtime.Register ("TIMING_VAR")]
		public static Key TimingVar {
			get {
				if (TIMING_VAR_jfieldId == IntPtr.Zero)
					TIMING_VAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TIMING_VAR", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TIMING_VAR_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TIMING_VAR_jfieldId == IntPtr.Zero)
					TIMING_VAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TIMING_VAR", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TIMING_VAR_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `TITLE`.
		/// </summary>
		[global::Android.Runtime.Register ("TITLE")]
		public static Key Title {
			get {
				if (TITLE_jfieldId == IntPtr.Zero)
					TITLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TITLE", "Lcom/google/analytics/containertag/common/Key;");
				// `class_ref` is reused on every call across frames, so it has to be a reference
				// that outlives a single native call, not a local one.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TITLE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TITLE_jfieldId == IntPtr.Zero)
					TITLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TITLE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TITLE_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `TRACKER_NAME`. The managed name places "Tracker" before the `Track*`
		/// properties only by this file's order; lookups depend solely on the quoted Java name.
		/// </summary>
		[global::Android.Runtime.Register ("TRACKER_NAME")]
		public static Key TrackerName {
			get {
				if (TRACKER_NAME_jfieldId == IntPtr.Zero)
					TRACKER_NAME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRACKER_NAME", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRACKER_NAME_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TRACKER_NAME_jfieldId == IntPtr.Zero)
					TRACKER_NAME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRACKER_NAME", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TRACKER_NAME_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `TRACK_APPVIEW`, whose managed name keeps "Appview" as one word, as in the Java
		/// name.
		/// </summary>
		[global::Android.Runtime.Register ("TRACK_APPVIEW")]
		public static Key TrackAppview {
			get {
				if (TRACK_APPVIEW_jfieldId == IntPtr.Zero)
					TRACK_APPVIEW_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRACK_APPVIEW", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRACK_APPVIEW_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TRACK_APPVIEW_jfieldId == IntPtr.Zero)
					TRACK_APPVIEW_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRACK_APPVIEW", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TRACK_APPVIEW_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `TRACK_EVENT`.
		/// </summary>
		[global::Android.Runtime.Register ("TRACK_EVENT")]
		public static Key TrackEvent {
			get {
				if (TRACK_EVENT_jfieldId == IntPtr.Zero)
					TRACK_EVENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRACK_EVENT", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRACK_EVENT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TRACK_EVENT_jfieldId == IntPtr.Zero)
					TRACK_EVENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRACK_EVENT", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TRACK_EVENT_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `TRACK_EXCEPTION`.
		/// </summary>
		[global::Android.Runtime.Register ("TRACK_EXCEPTION")]
		public static Key TrackException {
			get {
				if (TRACK_EXCEPTION_jfieldId == IntPtr.Zero)
					TRACK_EXCEPTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRACK_EXCEPTION", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRACK_EXCEPTION_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TRACK_EXCEPTION_jfieldId == IntPtr.Zero)
					TRACK_EXCEPTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRACK_EXCEPTION", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TRACK_EXCEPTION_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `TRACK_SOCIAL`.
		/// </summary>
		[global::Android.Runtime.Register ("TRACK_SOCIAL")]
		public static Key TrackSocial {
			get {
				if (TRACK_SOCIAL_jfieldId == IntPtr.Zero)
					TRACK_SOCIAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRACK_SOCIAL", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRACK_SOCIAL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TRACK_SOCIAL_jfieldId == IntPtr.Zero)
					TRACK_SOCIAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRACK_SOCIAL", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TRACK_SOCIAL_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `TRACK_TIMING`.
		/// </summary>
		[global::Android.Runtime.Register ("TRACK_TIMING")]
		public static Key TrackTiming {
			get {
				if (TRACK_TIMING_jfieldId == IntPtr.Zero)
					TRACK_TIMING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRACK_TIMING", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRACK_TIMING_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TRACK_TIMING_jfieldId == IntPtr.Zero)
					TRACK_TIMING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRACK_TIMING", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TRACK_TIMING_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `TRACK_TRANSACTION`.
		/// </summary>
		[global::Android.Runtime.Register ("TRACK_TRANSACTION")]
		public static Key TrackTransaction {
			get {
				if (TRACK_TRANSACTION_jfieldId == IntPtr.Zero)
					TRACK_TRANSACTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRACK_TRANSACTION", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRACK_TRANSACTION_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TRACK_TRANSACTION_jfieldId == IntPtr.Zero)
					TRACK_TRANSACTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRACK_TRANSACTION", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TRACK_TRANSACTION_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `TRANSACTION_DATALAYER_MAP`. A typo in any of its three copies of the name
		/// would surface only at run time, when the lookup runs, not at compile time.
		/// </summary>
		[global::Android.Runtime.Register ("TRANSACTION_DATALAYER_MAP")]
		public static Key TransactionDatalayerMap {
			get {
				if (TRANSACTION_DATALAYER_MAP_jfieldId == IntPtr.Zero)
					TRANSACTION_DATALAYER_MAP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRANSACTION_DATALAYER_MAP", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRANSACTION_DATALAYER_MAP_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TRANSACTION_DATALAYER_MAP_jfieldId == IntPtr.Zero)
					TRANSACTION_DATALAYER_MAP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRANSACTION_DATALAYER_MAP", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TRANSACTION_DATALAYER_MAP_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `TRANSACTION_ID`.
		/// </summary>
		[global::Android.Runtime.Register ("TRANSACTION_ID")]
		public static Key TransactionId {
			get {
				if (TRANSACTION_ID_jfieldId == IntPtr.Zero)
					TRANSACTION_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRANSACTION_ID", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRANSACTION_ID_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TRANSACTION_ID_jfieldId == IntPtr.Zero)
					TRANSACTION_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRANSACTION_ID", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TRANSACTION_ID_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `TRANSACTION_ITEM_DATALAYER_MAP`, the longest field name here. The lookup
		/// string must still match it character for character.
		/// </summary>
		[global::Android.Runtime.Register ("TRANSACTION_ITEM_DATALAYER_MAP")]
		public static Key TransactionItemDatalayerMap {
			get {
				if (TRANSACTION_ITEM_DATALAYER_MAP_jfieldId == IntPtr.Zero)
					TRANSACTION_ITEM_DATALAYER_MAP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRANSACTION_ITEM_DATALAYER_MAP", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRANSACTION_ITEM_DATALAYER_MAP_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TRANSACTION_ITEM_DATALAYER_MAP_jfieldId == IntPtr.Zero)
					TRANSACTION_ITEM_DATALAYER_MAP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRANSACTION_ITEM_DATALAYER_MAP", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TRANSACTION_ITEM_DATALAYER_MAP_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `TRANSACTION_VARIABLE`.
		/// </summary>
		[global::Android.Runtime.Register ("TRANSACTION_VARIABLE")]
		public static Key TransactionVariable {
			get {
				if (TRANSACTION_VARIABLE_jfieldId == IntPtr.Zero)
					TRANSACTION_VARIABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRANSACTION_VARIABLE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRANSACTION_VARIABLE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TRANSACTION_VARIABLE_jfieldId == IntPtr.Zero)
					TRANSACTION_VARIABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRANSACTION_VARIABLE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TRANSACTION_VARIABLE_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `TYPE`. Because this static property is named `Type`, a bare `Type` inside
		/// `Key` resolves to this property, so code in this class needing the runtime type class
		/// must write `System.Type`.
		/// </summary>
		[global::Android.Runtime.Register ("TYPE")]
		public static Key Type {
			get {
				if (TYPE_jfieldId == IntPtr.Zero)
					TYPE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TYPE", "Lcom/google/analytics/containertag/common/Key;");
				// As with every getter here, the returned `Key` comes from the Java field as it
				// stands now, not from a value held in managed code.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TYPE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TYPE_jfieldId == IntPtr.Zero)
					TYPE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TYPE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TYPE_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Bound to `UNREPEATABLE`, following the same cached-ID read and owned-handle write steps
		/// as every other property in this class.
		/// </summary>
		[global::Android.Runtime.Register ("UNREPEATABLE")]
		public static Key Unrepeatable {
			get {
				if (UNREPEATABLE_jfieldId == IntPtr.Zero)
					UNREPEATABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNREPEATABLE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UNREPEATABLE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (UNREPEATABLE_jfieldId == IntPtr.Zero)
					UNREPEATABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNREPEATABLE", "Lcom/google/analytics/containertag/common/Key;");
				// The setter's local handle is deleted on the next line once the Java field holds
				// the object, keeping the JNI frame from growing with each assignment.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, UNREPEATABLE_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}
	}
}
