/*
 * Exposes a Java enum's constants to C# as static properties, each of which reads or writes one
 * static field of the Java class through JNI. Every accessor gets the class handle from class_ref,
 * looks up its own field ID once and keeps it in a static IntPtr, then crosses into Java on every
 * call. Only the IDs are cached; the values themselves are never cached on the managed side. Reads
 * wrap the returned local reference in a managed FunctionType. Writes turn the managed wrapper
 * back into a local reference and release it right after the store. ValueOf and Values forward to
 * the Java enum's own static methods in the same way.
 */
using System;
using Android.Runtime;

namespace Com.Google.Analytics.Containertag.Common {
	/// <summary>
	/// Register ties this sealed wrapper to the Java class path given. DoNotGenerateAcw tells the
	/// build not to create a Java callable wrapper for it, so instances only come from wrapping
	/// existing Java objects through the internal constructor.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/analytics/containertag/common/FunctionType", DoNotGenerateAcw=true)]
	public sealed class FunctionType : global::Java.Lang.Enum {

		/// <summary>
		/// Cached JNI field ID for the first constant; IntPtr.Zero means the lookup has not run
		/// yet. The getter and setter share this one slot, so whichever runs first pays for
		/// GetStaticFieldID and the other reuses the result.
		/// </summary>
		static IntPtr ADROLL_SMART_PIXEL_jfieldId;
		/// <summary>
		/// The string passed to Register must match the Java field name used in the lookups below;
		/// the C# property name plays no part in the JNI lookup.
		/// </summary>
		[global::Android.Runtime.Register ("ADROLL_SMART_PIXEL")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType AdrollSmartPixel {
			// Each read goes to Java. Nothing is memoised except the field ID, so two reads cost
			// two JNI calls.
			get {
				// Lazy lookup. JNI matches on both the name and the descriptor
				// "Lcom/.../FunctionType;", so both must match the Java field; if either differs,
				// the lookup fails instead of returning a usable ID.
				if (ADROLL_SMART_PIXEL_jfieldId == IntPtr.Zero)
					ADROLL_SMART_PIXEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ADROLL_SMART_PIXEL", "Lcom/google/analytics/containertag/common/FunctionType;");
				// GetStaticObjectField returns a local reference, owned by the caller, to whatever
				// object the Java field holds at this moment.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ADROLL_SMART_PIXEL_jfieldId);
				// TransferLocalRef hands that local reference to GetObject, which takes over
				// releasing it. Nothing here may delete __ret afterwards, or it would be released
				// twice.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes replace the object stored in the Java static field itself, so every later
			// read of this field, from C# or Java, sees the new value.
			set {
				// Same lazy lookup as the getter, so a set that runs before any get still resolves
				// the ID first and fills the shared cache.
				if (ADROLL_SMART_PIXEL_jfieldId == IntPtr.Zero)
					ADROLL_SMART_PIXEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ADROLL_SMART_PIXEL", "Lcom/google/analytics/containertag/common/FunctionType;");
				// Three steps in fixed order: make a local JNI reference for the managed value,
				// store it into the static field (the field keeps its own reference), then delete
				// the local one. Without the delete, the local reference stays held until the
				// current native frame ends, and many sets in one frame can fill the local
				// reference table.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, ADROLL_SMART_PIXEL_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field-ID slot for this constant, filled on first access. Reading AdvertiserId twice runs
		/// GetStaticFieldID once and GetStaticObjectField twice, because only the ID is cached,
		/// never the returned object.
		/// </summary>
		static IntPtr ADVERTISER_ID_jfieldId;
		[global::Android.Runtime.Register ("ADVERTISER_ID")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType AdvertiserId {
			get {
				if (ADVERTISER_ID_jfieldId == IntPtr.Zero)
					ADVERTISER_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ADVERTISER_ID", "Lcom/google/analytics/containertag/common/FunctionType;");
				// The fetch needs both values on every call: class_ref is the target class, and
				// the cached ID only says which of its static fields to read.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ADVERTISER_ID_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ADVERTISER_ID_jfieldId == IntPtr.Zero)
					ADVERTISER_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ADVERTISER_ID", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, ADVERTISER_ID_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Follows the same pattern: the slot stays IntPtr.Zero until the getter or setter first
		/// runs, and after that both accessors skip the lookup and go straight to the static field.
		/// </summary>
		static IntPtr ADVERTISING_TRACKING_ENABLED_jfieldId;
		[global::Android.Runtime.Register ("ADVERTISING_TRACKING_ENABLED")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType AdvertisingTrackingEnabled {
			get {
				if (ADVERTISING_TRACKING_ENABLED_jfieldId == IntPtr.Zero)
					ADVERTISING_TRACKING_ENABLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ADVERTISING_TRACKING_ENABLED", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ADVERTISING_TRACKING_ENABLED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ADVERTISING_TRACKING_ENABLED_jfieldId == IntPtr.Zero)
					ADVERTISING_TRACKING_ENABLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ADVERTISING_TRACKING_ENABLED", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, ADVERTISING_TRACKING_ENABLED_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// The Register name and both lookup strings repeat the Java field name. If that name
		/// changes, every copy must change too, or the lookup here fails at first use rather than
		/// at build time.
		/// </summary>
		static IntPtr ADWORDS_CLICK_REFERRER_jfieldId;
		[global::Android.Runtime.Register ("ADWORDS_CLICK_REFERRER")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType AdwordsClickReferrer {
			get {
				if (ADWORDS_CLICK_REFERRER_jfieldId == IntPtr.Zero)
					ADWORDS_CLICK_REFERRER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ADWORDS_CLICK_REFERRER", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ADWORDS_CLICK_REFERRER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ADWORDS_CLICK_REFERRER_jfieldId == IntPtr.Zero)
					ADWORDS_CLICK_REFERRER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ADWORDS_CLICK_REFERRER", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, ADWORDS_CLICK_REFERRER_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Getter path for this constant: class_ref, then the cached ID, then a local reference
		/// from Java, then a wrapper that takes ownership of that reference. The setter goes
		/// through the same first two steps.
		/// </summary>
		static IntPtr ADWORDS_CONVERSION_jfieldId;
		[global::Android.Runtime.Register ("ADWORDS_CONVERSION")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType AdwordsConversion {
			get {
				if (ADWORDS_CONVERSION_jfieldId == IntPtr.Zero)
					ADWORDS_CONVERSION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ADWORDS_CONVERSION", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ADWORDS_CONVERSION_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ADWORDS_CONVERSION_jfieldId == IntPtr.Zero)
					ADWORDS_CONVERSION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ADWORDS_CONVERSION", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, ADWORDS_CONVERSION_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for this constant's field. The zero test is not synchronized, so two threads
		/// arriving first may both run the lookup; each stores the same ID for this class and
		/// field, so the slot ends up holding it either way.
		/// </summary>
		static IntPtr ALL_FORM_SUBMISSIONS_jfieldId;
		[global::Android.Runtime.Register ("ALL_FORM_SUBMISSIONS")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType AllFormSubmissions {
			get {
				if (ALL_FORM_SUBMISSIONS_jfieldId == IntPtr.Zero)
					ALL_FORM_SUBMISSIONS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALL_FORM_SUBMISSIONS", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ALL_FORM_SUBMISSIONS_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ALL_FORM_SUBMISSIONS_jfieldId == IntPtr.Zero)
					ALL_FORM_SUBMISSIONS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALL_FORM_SUBMISSIONS", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, ALL_FORM_SUBMISSIONS_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Both accessors contain the descriptor string literally. It must stay identical in get
		/// and set, since either one may be the one that fills the shared slot.
		/// </summary>
		static IntPtr ALL_LINK_CLICKS_jfieldId;
		[global::Android.Runtime.Register ("ALL_LINK_CLICKS")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType AllLinkClicks {
			get {
				if (ALL_LINK_CLICKS_jfieldId == IntPtr.Zero)
					ALL_LINK_CLICKS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALL_LINK_CLICKS", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ALL_LINK_CLICKS_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ALL_LINK_CLICKS_jfieldId == IntPtr.Zero)
					ALL_LINK_CLICKS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALL_LINK_CLICKS", "Lcom/google/analytics/containertag/common/FunctionType;");
				// Set takes a FunctionType wrapper, whose Java object has the enum type the
				// descriptor declares for this field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, ALL_LINK_CLICKS_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// The first access to any member, this one included, also triggers the one-time FindClass
		/// in class_ref. So the first read here costs a class lookup and a field lookup before the
		/// actual field read.
		/// </summary>
		static IntPtr APP_ID_jfieldId;
		[global::Android.Runtime.Register ("APP_ID")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType AppId {
			get {
				if (APP_ID_jfieldId == IntPtr.Zero)
					APP_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "APP_ID", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, APP_ID_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (APP_ID_jfieldId == IntPtr.Zero)
					APP_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "APP_ID", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, APP_ID_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Static field-ID cache for this constant. It lasts for the life of the process, since
		/// nothing here resets it to zero once a lookup has succeeded.
		/// </summary>
		static IntPtr APP_NAME_jfieldId;
		[global::Android.Runtime.Register ("APP_NAME")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType AppName {
			get {
				if (APP_NAME_jfieldId == IntPtr.Zero)
					APP_NAME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "APP_NAME", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, APP_NAME_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (APP_NAME_jfieldId == IntPtr.Zero)
					APP_NAME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "APP_NAME", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, APP_NAME_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Every read of this property makes a JNI call, so code that checks it in a loop can keep
		/// the result in a local variable instead of reading the Java field again each time.
		/// </summary>
		static IntPtr APP_VERSION_jfieldId;
		[global::Android.Runtime.Register ("APP_VERSION")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType AppVersion {
			get {
				if (APP_VERSION_jfieldId == IntPtr.Zero)
					APP_VERSION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "APP_VERSION", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, APP_VERSION_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (APP_VERSION_jfieldId == IntPtr.Zero)
					APP_VERSION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "APP_VERSION", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, APP_VERSION_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// The setter's value goes through ToLocalJniHandle, which yields a local reference owned
		/// by this method. That is why the same statement ends by deleting it once SetStaticField
		/// has stored the object in the field.
		/// </summary>
		static IntPtr ARBITRARY_HTML_jfieldId;
		[global::Android.Runtime.Register ("ARBITRARY_HTML")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType ArbitraryHtml {
			get {
				if (ARBITRARY_HTML_jfieldId == IntPtr.Zero)
					ARBITRARY_HTML_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ARBITRARY_HTML", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ARBITRARY_HTML_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ARBITRARY_HTML_jfieldId == IntPtr.Zero)
					ARBITRARY_HTML_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ARBITRARY_HTML", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, ARBITRARY_HTML_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// ID slot for this constant. GetStaticFieldID is called with class_ref, so the ID belongs
		/// to this Java class and is used only with that same class handle.
		/// </summary>
		static IntPtr ARBITRARY_JAVASCRIPT_jfieldId;
		[global::Android.Runtime.Register ("ARBITRARY_JAVASCRIPT")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType ArbitraryJavascript {
			get {
				if (ARBITRARY_JAVASCRIPT_jfieldId == IntPtr.Zero)
					ARBITRARY_JAVASCRIPT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ARBITRARY_JAVASCRIPT", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ARBITRARY_JAVASCRIPT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ARBITRARY_JAVASCRIPT_jfieldId == IntPtr.Zero)
					ARBITRARY_JAVASCRIPT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ARBITRARY_JAVASCRIPT", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, ARBITRARY_JAVASCRIPT_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Trace of a first read: the slot is zero, so the lookup fills it; GetStaticObjectField
		/// returns a local reference; GetObject wraps it under TransferLocalRef. A second read
		/// starts directly at the field fetch.
		/// </summary>
		static IntPtr ARBITRARY_PIXEL_jfieldId;
		[global::Android.Runtime.Register ("ARBITRARY_PIXEL")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType ArbitraryPixel {
			get {
				if (ARBITRARY_PIXEL_jfieldId == IntPtr.Zero)
					ARBITRARY_PIXEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ARBITRARY_PIXEL", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ARBITRARY_PIXEL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ARBITRARY_PIXEL_jfieldId == IntPtr.Zero)
					ARBITRARY_PIXEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ARBITRARY_PIXEL", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, ARBITRARY_PIXEL_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field-ID cache for this constant, separate from every other constant's slot. Resolving
		/// one field never resolves another, so each of these properties pays for its own first
		/// lookup.
		/// </summary>
		static IntPtr BIZO_INSIGHT_jfieldId;
		[global::Android.Runtime.Register ("BIZO_INSIGHT")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType BizoInsight {
			get {
				if (BIZO_INSIGHT_jfieldId == IntPtr.Zero)
					BIZO_INSIGHT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BIZO_INSIGHT", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BIZO_INSIGHT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (BIZO_INSIGHT_jfieldId == IntPtr.Zero)
					BIZO_INSIGHT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BIZO_INSIGHT", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, BIZO_INSIGHT_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// The getter hands ownership of the fetched reference to the wrapper with
		/// TransferLocalRef. Passing a different ownership mode without adjusting the cleanup would
		/// either leak the local reference or release it twice.
		/// </summary>
		static IntPtr CLICK_TALE_STANDARD_jfieldId;
		[global::Android.Runtime.Register ("CLICK_TALE_STANDARD")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType ClickTaleStandard {
			get {
				if (CLICK_TALE_STANDARD_jfieldId == IntPtr.Zero)
					CLICK_TALE_STANDARD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CLICK_TALE_STANDARD", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CLICK_TALE_STANDARD_jfieldId);
				// The generic argument and the descriptor agree: GetObject is asked for a
				// FunctionType because the descriptor declares the field as that enum type.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (CLICK_TALE_STANDARD_jfieldId == IntPtr.Zero)
					CLICK_TALE_STANDARD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CLICK_TALE_STANDARD", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, CLICK_TALE_STANDARD_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Slot for this constant's field ID. The descriptor names this enum class itself as the
		/// field type, because each constant is an instance of the enum stored in a static field of
		/// the same class.
		/// </summary>
		static IntPtr COMSCORE_MEASUREMENT_jfieldId;
		[global::Android.Runtime.Register ("COMSCORE_MEASUREMENT")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType ComscoreMeasurement {
			get {
				if (COMSCORE_MEASUREMENT_jfieldId == IntPtr.Zero)
					COMSCORE_MEASUREMENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COMSCORE_MEASUREMENT", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, COMSCORE_MEASUREMENT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (COMSCORE_MEASUREMENT_jfieldId == IntPtr.Zero)
					COMSCORE_MEASUREMENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COMSCORE_MEASUREMENT", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, COMSCORE_MEASUREMENT_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// A write here is visible to Java code that reads the same static field, because the
		/// setter stores into the field on the Java side rather than keeping a managed copy.
		/// </summary>
		static IntPtr CONFIGURATION_VALUE_jfieldId;
		[global::Android.Runtime.Register ("CONFIGURATION_VALUE")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType ConfigurationValue {
			get {
				if (CONFIGURATION_VALUE_jfieldId == IntPtr.Zero)
					CONFIGURATION_VALUE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CONFIGURATION_VALUE", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CONFIGURATION_VALUE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (CONFIGURATION_VALUE_jfieldId == IntPtr.Zero)
					CONFIGURATION_VALUE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CONFIGURATION_VALUE", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, CONFIGURATION_VALUE_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for the Java field named CONSTANT. The C# property is called Constant, but
		/// only the Java name matters for the lookup.
		/// </summary>
		static IntPtr CONSTANT_jfieldId;
		[global::Android.Runtime.Register ("CONSTANT")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType Constant {
			get {
				if (CONSTANT_jfieldId == IntPtr.Zero)
					CONSTANT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CONSTANT", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CONSTANT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (CONSTANT_jfieldId == IntPtr.Zero)
					CONSTANT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CONSTANT", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, CONSTANT_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// ID slot for the CONTAINS field. ValueOf("CONTAINS") reaches the Java constant by name
		/// through the enum's own valueOf, while this property reads the static field directly;
		/// both start from the same class handle.
		/// </summary>
		static IntPtr CONTAINS_jfieldId;
		[global::Android.Runtime.Register ("CONTAINS")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType Contains {
			get {
				if (CONTAINS_jfieldId == IntPtr.Zero)
					CONTAINS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CONTAINS", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CONTAINS_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (CONTAINS_jfieldId == IntPtr.Zero)
					CONTAINS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CONTAINS", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, CONTAINS_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// The lookup happens inside the accessor, not in a static constructor, so just loading
		/// this C# type does no JNI work. The cost moves to the first read or write of each
		/// property.
		/// </summary>
		static IntPtr COOKIE_jfieldId;
		[global::Android.Runtime.Register ("COOKIE")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType Cookie {
			get {
				if (COOKIE_jfieldId == IntPtr.Zero)
					COOKIE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COOKIE", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, COOKIE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (COOKIE_jfieldId == IntPtr.Zero)
					COOKIE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COOKIE", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, COOKIE_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// This constant's ID slot. If the lookup throws, the assignment never runs and the slot
		/// stays zero, so the next access tries the lookup again instead of keeping a bad ID.
		/// </summary>
		static IntPtr CRITEO_jfieldId;
		[global::Android.Runtime.Register ("CRITEO")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType Criteo {
			get {
				if (CRITEO_jfieldId == IntPtr.Zero)
					CRITEO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CRITEO", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CRITEO_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (CRITEO_jfieldId == IntPtr.Zero)
					CRITEO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CRITEO", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, CRITEO_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field-ID slot. The setter accepts any FunctionType wrapper, and ToLocalJniHandle turns
		/// it into a reference to the same Java object; so CustomVar = Cookie stores the Java
		/// object just read from the COOKIE field.
		/// </summary>
		static IntPtr CUSTOM_VAR_jfieldId;
		[global::Android.Runtime.Register ("CUSTOM_VAR")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType CustomVar {
			get {
				if (CUSTOM_VAR_jfieldId == IntPtr.Zero)
					CUSTOM_VAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CUSTOM_VAR", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CUSTOM_VAR_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (CUSTOM_VAR_jfieldId == IntPtr.Zero)
					CUSTOM_VAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CUSTOM_VAR", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, CUSTOM_VAR_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID. The getter and setter blocks below each repeat the lookup text, so any edit
		/// to the Java name or descriptor must be made in both copies.
		/// </summary>
		static IntPtr DEVICE_ID_jfieldId;
		[global::Android.Runtime.Register ("DEVICE_ID")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType DeviceId {
			get {
				if (DEVICE_ID_jfieldId == IntPtr.Zero)
					DEVICE_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_ID", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DEVICE_ID_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DEVICE_ID_jfieldId == IntPtr.Zero)
					DEVICE_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_ID", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, DEVICE_ID_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Each read wraps the object currently in the Java field. If anything has assigned through
		/// a setter, the read returns that assigned constant, not the one originally declared under
		/// this name.
		/// </summary>
		static IntPtr DEVICE_NAME_jfieldId;
		[global::Android.Runtime.Register ("DEVICE_NAME")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType DeviceName {
			get {
				if (DEVICE_NAME_jfieldId == IntPtr.Zero)
					DEVICE_NAME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_NAME", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DEVICE_NAME_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DEVICE_NAME_jfieldId == IntPtr.Zero)
					DEVICE_NAME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_NAME", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, DEVICE_NAME_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// This slot is internal like the rest: only this property's accessors touch it, and it
		/// only ever moves from zero to a resolved ID.
		/// </summary>
		static IntPtr DEVICE_TYPE_jfieldId;
		[global::Android.Runtime.Register ("DEVICE_TYPE")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType DeviceType {
			get {
				if (DEVICE_TYPE_jfieldId == IntPtr.Zero)
					DEVICE_TYPE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_TYPE", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DEVICE_TYPE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DEVICE_TYPE_jfieldId == IntPtr.Zero)
					DEVICE_TYPE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_TYPE", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, DEVICE_TYPE_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// The getter's local reference is created by GetStaticObjectField on the current thread
		/// and must be consumed there, which the GetObject call does before the getter returns.
		/// </summary>
		static IntPtr DOM_ELEMENT_jfieldId;
		[global::Android.Runtime.Register ("DOM_ELEMENT")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType DomElement {
			get {
				if (DOM_ELEMENT_jfieldId == IntPtr.Zero)
					DOM_ELEMENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DOM_ELEMENT", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DOM_ELEMENT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DOM_ELEMENT_jfieldId == IntPtr.Zero)
					DOM_ELEMENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DOM_ELEMENT", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, DOM_ELEMENT_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// ID slot for the ENCODE field. Reading Encode goes class_ref, cached ID,
		/// GetStaticObjectField, then GetObject with TransferLocalRef, in that order; the ID must
		/// exist before the fetch, hence the zero check comes first.
		/// </summary>
		static IntPtr ENCODE_jfieldId;
		[global::Android.Runtime.Register ("ENCODE")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType Encode {
			get {
				if (ENCODE_jfieldId == IntPtr.Zero)
					ENCODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ENCODE", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ENCODE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ENCODE_jfieldId == IntPtr.Zero)
					ENCODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ENCODE", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, ENCODE_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for ENDS_WITH. EndsWith is only the property name: it does no string matching
		/// and just returns the enum value Java stores under that name.
		/// </summary>
		static IntPtr ENDS_WITH_jfieldId;
		[global::Android.Runtime.Register ("ENDS_WITH")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType EndsWith {
			get {
				if (ENDS_WITH_jfieldId == IntPtr.Zero)
					ENDS_WITH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ENDS_WITH", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ENDS_WITH_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ENDS_WITH_jfieldId == IntPtr.Zero)
					ENDS_WITH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ENDS_WITH", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, ENDS_WITH_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for EQUALS. Like EndsWith, this property only returns the Java constant of
		/// that name; it compares nothing itself.
		/// </summary>
		static IntPtr EQUALS_jfieldId;
		[global::Android.Runtime.Register ("EQUALS")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType Equals {
			get {
				if (EQUALS_jfieldId == IntPtr.Zero)
					EQUALS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EQUALS", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EQUALS_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (EQUALS_jfieldId == IntPtr.Zero)
					EQUALS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EQUALS", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, EQUALS_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Slot for the EVENT field's ID, filled on the first get or set and then reused for the
		/// rest of the process.
		/// </summary>
		static IntPtr EVENT_jfieldId;
		[global::Android.Runtime.Register ("EVENT")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType Event {
			get {
				if (EVENT_jfieldId == IntPtr.Zero)
					EVENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EVENT", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EVENT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (EVENT_jfieldId == IntPtr.Zero)
					EVENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EVENT", "Lcom/google/analytics/containertag/common/FunctionType;");
				// Deleting native_value does not clear the field: SetStaticField made the field
				// hold its own reference to the object, independent of this local one.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, EVENT_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Each setter call creates and deletes exactly one local reference, so repeated sets in a
		/// loop do not grow the local reference table.
		/// </summary>
		static IntPtr FLOODLIGHT_COUNTER_jfieldId;
		[global::Android.Runtime.Register ("FLOODLIGHT_COUNTER")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType FloodlightCounter {
			get {
				if (FLOODLIGHT_COUNTER_jfieldId == IntPtr.Zero)
					FLOODLIGHT_COUNTER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FLOODLIGHT_COUNTER", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FLOODLIGHT_COUNTER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (FLOODLIGHT_COUNTER_jfieldId == IntPtr.Zero)
					FLOODLIGHT_COUNTER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FLOODLIGHT_COUNTER", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, FLOODLIGHT_COUNTER_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for this constant. GetStaticObjectField reads the field value at call time, so
		/// two reads with a write between them can return different constants.
		/// </summary>
		static IntPtr FLOODLIGHT_SALES_jfieldId;
		[global::Android.Runtime.Register ("FLOODLIGHT_SALES")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType FloodlightSales {
			get {
				if (FLOODLIGHT_SALES_jfieldId == IntPtr.Zero)
					FLOODLIGHT_SALES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FLOODLIGHT_SALES", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FLOODLIGHT_SALES_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (FLOODLIGHT_SALES_jfieldId == IntPtr.Zero)
					FLOODLIGHT_SALES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FLOODLIGHT_SALES", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, FLOODLIGHT_SALES_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// ID slot for FUNCTION_CALL. As with every property here, FunctionType is both the
		/// declaring class and the field type in the descriptor.
		/// </summary>
		static IntPtr FUNCTION_CALL_jfieldId;
		[global::Android.Runtime.Register ("FUNCTION_CALL")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType FunctionCall {
			get {
				if (FUNCTION_CALL_jfieldId == IntPtr.Zero)
					FUNCTION_CALL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FUNCTION_CALL", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FUNCTION_CALL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (FUNCTION_CALL_jfieldId == IntPtr.Zero)
					FUNCTION_CALL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FUNCTION_CALL", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, FUNCTION_CALL_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Lazily filled field ID. The first thread to touch this property pays for the class and
		/// field lookups; later callers pay only for the field fetch and the wrapping.
		/// </summary>
		static IntPtr GOOGLE_AFFILIATE_NETWORK_jfieldId;
		[global::Android.Runtime.Register ("GOOGLE_AFFILIATE_NETWORK")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType GoogleAffiliateNetwork {
			get {
				if (GOOGLE_AFFILIATE_NETWORK_jfieldId == IntPtr.Zero)
					GOOGLE_AFFILIATE_NETWORK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GOOGLE_AFFILIATE_NETWORK", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GOOGLE_AFFILIATE_NETWORK_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (GOOGLE_AFFILIATE_NETWORK_jfieldId == IntPtr.Zero)
					GOOGLE_AFFILIATE_NETWORK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GOOGLE_AFFILIATE_NETWORK", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, GOOGLE_AFFILIATE_NETWORK_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for this constant. The lookup uses the upper-case Java field name while the C#
		/// property keeps its own spelling; JNI never sees the C# name.
		/// </summary>
		static IntPtr GOOGLE_ANALYTICS_jfieldId;
		[global::Android.Runtime.Register ("GOOGLE_ANALYTICS")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType GoogleAnalytics {
			get {
				if (GOOGLE_ANALYTICS_jfieldId == IntPtr.Zero)
					GOOGLE_ANALYTICS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GOOGLE_ANALYTICS", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GOOGLE_ANALYTICS_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (GOOGLE_ANALYTICS_jfieldId == IntPtr.Zero)
					GOOGLE_ANALYTICS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GOOGLE_ANALYTICS", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, GOOGLE_ANALYTICS_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// ID slot. Reads return a FunctionType wrapper because GetObject is given this type as its
		/// generic argument, matching the field type in the descriptor.
		/// </summary>
		static IntPtr GOOGLE_TAG_MANAGER_jfieldId;
		[global::Android.Runtime.Register ("GOOGLE_TAG_MANAGER")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType GoogleTagManager {
			get {
				if (GOOGLE_TAG_MANAGER_jfieldId == IntPtr.Zero)
					GOOGLE_TAG_MANAGER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GOOGLE_TAG_MANAGER", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GOOGLE_TAG_MANAGER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (GOOGLE_TAG_MANAGER_jfieldId == IntPtr.Zero)
					GOOGLE_TAG_MANAGER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GOOGLE_TAG_MANAGER", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, GOOGLE_TAG_MANAGER_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for GREATER_EQUALS. The getter and setter differ only in the JNI call made
		/// after the lookup: GetStaticObjectField versus SetStaticField.
		/// </summary>
		static IntPtr GREATER_EQUALS_jfieldId;
		[global::Android.Runtime.Register ("GREATER_EQUALS")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType GreaterEquals {
			get {
				if (GREATER_EQUALS_jfieldId == IntPtr.Zero)
					GREATER_EQUALS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GREATER_EQUALS", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GREATER_EQUALS_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (GREATER_EQUALS_jfieldId == IntPtr.Zero)
					GREATER_EQUALS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GREATER_EQUALS", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, GREATER_EQUALS_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Slot for GREATER_THAN. A set writes the Java field and frees the temporary reference in
		/// one statement. If that line is ever split, SetStaticField must still come before
		/// DeleteLocalRef, or the field would be given a freed reference.
		/// </summary>
		static IntPtr GREATER_THAN_jfieldId;
		[global::Android.Runtime.Register ("GREATER_THAN")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType GreaterThan {
			get {
				if (GREATER_THAN_jfieldId == IntPtr.Zero)
					GREATER_THAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GREATER_THAN", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GREATER_THAN_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (GREATER_THAN_jfieldId == IntPtr.Zero)
					GREATER_THAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GREATER_THAN", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, GREATER_THAN_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for this constant, zero until first use. Comparing the slot with IntPtr.Zero
		/// is the only test of whether the lookup has already run.
		/// </summary>
		static IntPtr GTM_VERSION_jfieldId;
		[global::Android.Runtime.Register ("GTM_VERSION")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType GtmVersion {
			get {
				if (GTM_VERSION_jfieldId == IntPtr.Zero)
					GTM_VERSION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GTM_VERSION", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GTM_VERSION_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (GTM_VERSION_jfieldId == IntPtr.Zero)
					GTM_VERSION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GTM_VERSION", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, GTM_VERSION_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// ID slot for HASH. Reading Hash returns the enum value itself; nothing in this property
		/// computes anything.
		/// </summary>
		static IntPtr HASH_jfieldId;
		[global::Android.Runtime.Register ("HASH")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType Hash {
			get {
				if (HASH_jfieldId == IntPtr.Zero)
					HASH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HASH", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, HASH_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (HASH_jfieldId == IntPtr.Zero)
					HASH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HASH", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, HASH_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID. The getter passes class_ref, not an instance, to GetStaticObjectField,
		/// because the field is static and belongs to the class.
		/// </summary>
		static IntPtr INSTALL_REFERRER_jfieldId;
		[global::Android.Runtime.Register ("INSTALL_REFERRER")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType InstallReferrer {
			get {
				if (INSTALL_REFERRER_jfieldId == IntPtr.Zero)
					INSTALL_REFERRER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INSTALL_REFERRER", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, INSTALL_REFERRER_jfieldId);
				// The read ends here with the fetched reference owned by the returned wrapper,
				// leaving no local reference for the caller to clean up.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (INSTALL_REFERRER_jfieldId == IntPtr.Zero)
					INSTALL_REFERRER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INSTALL_REFERRER", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, INSTALL_REFERRER_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// ID slot for JOINER, shared by both accessors; whichever of get or set runs first
		/// resolves it.
		/// </summary>
		static IntPtr JOINER_jfieldId;
		[global::Android.Runtime.Register ("JOINER")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType Joiner {
			get {
				if (JOINER_jfieldId == IntPtr.Zero)
					JOINER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JOINER", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, JOINER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (JOINER_jfieldId == IntPtr.Zero)
					JOINER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JOINER", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, JOINER_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for this constant. It is read as FunctionType.JsGlobal, and each read crosses
		/// into Java once after the one-time lookup.
		/// </summary>
		static IntPtr JS_GLOBAL_jfieldId;
		[global::Android.Runtime.Register ("JS_GLOBAL")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType JsGlobal {
			get {
				if (JS_GLOBAL_jfieldId == IntPtr.Zero)
					JS_GLOBAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JS_GLOBAL", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, JS_GLOBAL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (JS_GLOBAL_jfieldId == IntPtr.Zero)
					JS_GLOBAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JS_GLOBAL", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, JS_GLOBAL_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Slot for the LANGUAGE field's ID. Trace of a first write: the slot is zero, the lookup
		/// fills it, the value becomes a local reference, SetStaticField stores it, and the local
		/// reference is deleted.
		/// </summary>
		static IntPtr LANGUAGE_jfieldId;
		[global::Android.Runtime.Register ("LANGUAGE")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType Language {
			get {
				if (LANGUAGE_jfieldId == IntPtr.Zero)
					LANGUAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LANGUAGE", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LANGUAGE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (LANGUAGE_jfieldId == IntPtr.Zero)
					LANGUAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LANGUAGE", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, LANGUAGE_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for LESS_EQUALS. The descriptor is the same for every constant, so only the
		/// field name tells one lookup apart from another.
		/// </summary>
		static IntPtr LESS_EQUALS_jfieldId;
		[global::Android.Runtime.Register ("LESS_EQUALS")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType LessEquals {
			get {
				if (LESS_EQUALS_jfieldId == IntPtr.Zero)
					LESS_EQUALS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LESS_EQUALS", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LESS_EQUALS_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (LESS_EQUALS_jfieldId == IntPtr.Zero)
					LESS_EQUALS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LESS_EQUALS", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, LESS_EQUALS_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// ID slot for LESS_THAN. The property is static, so it is read on the type as
		/// FunctionType.LessThan, never on an instance.
		/// </summary>
		static IntPtr LESS_THAN_jfieldId;
		[global::Android.Runtime.Register ("LESS_THAN")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType LessThan {
			get {
				if (LESS_THAN_jfieldId == IntPtr.Zero)
					LESS_THAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LESS_THAN", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LESS_THAN_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (LESS_THAN_jfieldId == IntPtr.Zero)
					LESS_THAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LESS_THAN", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, LESS_THAN_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for this constant. It is resolved independently of its neighbours, so its
		/// first access still does its own lookup even when the others are already cached.
		/// </summary>
		static IntPtr MARIN_SOFTWARE_jfieldId;
		[global::Android.Runtime.Register ("MARIN_SOFTWARE")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType MarinSoftware {
			get {
				if (MARIN_SOFTWARE_jfieldId == IntPtr.Zero)
					MARIN_SOFTWARE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MARIN_SOFTWARE", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MARIN_SOFTWARE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (MARIN_SOFTWARE_jfieldId == IntPtr.Zero)
					MARIN_SOFTWARE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MARIN_SOFTWARE", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, MARIN_SOFTWARE_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// ID slot. The lookup strings carry the Java field name exactly as written, digit
		/// included, and JNI matches it character for character.
		/// </summary>
		static IntPtr MEDIA6DEGREES_UNIVERSAL_PIXEL_jfieldId;
		[global::Android.Runtime.Register ("MEDIA6DEGREES_UNIVERSAL_PIXEL")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType Media6degreesUniversalPixel {
			get {
				if (MEDIA6DEGREES_UNIVERSAL_PIXEL_jfieldId == IntPtr.Zero)
					MEDIA6DEGREES_UNIVERSAL_PIXEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MEDIA6DEGREES_UNIVERSAL_PIXEL", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MEDIA6DEGREES_UNIVERSAL_PIXEL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (MEDIA6DEGREES_UNIVERSAL_PIXEL_jfieldId == IntPtr.Zero)
					MEDIA6DEGREES_UNIVERSAL_PIXEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MEDIA6DEGREES_UNIVERSAL_PIXEL", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, MEDIA6DEGREES_UNIVERSAL_PIXEL_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for this constant. GetObject with TransferLocalRef takes over the fetched
		/// local reference, so the getter leaves no local reference behind.
		/// </summary>
		static IntPtr MEDIAPLEX_MCT_jfieldId;
		[global::Android.Runtime.Register ("MEDIAPLEX_MCT")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType MediaplexMct {
			get {
				if (MEDIAPLEX_MCT_jfieldId == IntPtr.Zero)
					MEDIAPLEX_MCT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MEDIAPLEX_MCT", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MEDIAPLEX_MCT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (MEDIAPLEX_MCT_jfieldId == IntPtr.Zero)
					MEDIAPLEX_MCT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MEDIAPLEX_MCT", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, MEDIAPLEX_MCT_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Slot for this constant's ID. A write here is a plain static field store on the Java
		/// side; the setter does not check the value against the constant's name.
		/// </summary>
		static IntPtr MEDIAPLEX_ROI_jfieldId;
		[global::Android.Runtime.Register ("MEDIAPLEX_ROI")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType MediaplexRoi {
			get {
				if (MEDIAPLEX_ROI_jfieldId == IntPtr.Zero)
					MEDIAPLEX_ROI_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MEDIAPLEX_ROI", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MEDIAPLEX_ROI_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (MEDIAPLEX_ROI_jfieldId == IntPtr.Zero)
					MEDIAPLEX_ROI_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MEDIAPLEX_ROI", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, MEDIAPLEX_ROI_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for this constant, resolved on first access through the class handle from
		/// class_ref.
		/// </summary>
		static IntPtr MOBILE_ADWORDS_UNIQUE_ID_jfieldId;
		[global::Android.Runtime.Register ("MOBILE_ADWORDS_UNIQUE_ID")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType MobileAdwordsUniqueId {
			get {
				if (MOBILE_ADWORDS_UNIQUE_ID_jfieldId == IntPtr.Zero)
					MOBILE_ADWORDS_UNIQUE_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MOBILE_ADWORDS_UNIQUE_ID", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MOBILE_ADWORDS_UNIQUE_ID_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (MOBILE_ADWORDS_UNIQUE_ID_jfieldId == IntPtr.Zero)
					MOBILE_ADWORDS_UNIQUE_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MOBILE_ADWORDS_UNIQUE_ID", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, MOBILE_ADWORDS_UNIQUE_ID_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// ID slot for OS_VERSION. The property returns the enum constant, not any version text;
		/// the name only identifies which constant is read.
		/// </summary>
		static IntPtr OS_VERSION_jfieldId;
		[global::Android.Runtime.Register ("OS_VERSION")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType OsVersion {
			get {
				if (OS_VERSION_jfieldId == IntPtr.Zero)
					OS_VERSION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OS_VERSION", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OS_VERSION_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (OS_VERSION_jfieldId == IntPtr.Zero)
					OS_VERSION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OS_VERSION", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, OS_VERSION_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for PLATFORM. The first access may also be the first use of class_ref, so it
		/// can trigger FindClass before GetStaticFieldID.
		/// </summary>
		static IntPtr PLATFORM_jfieldId;
		[global::Android.Runtime.Register ("PLATFORM")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType Platform {
			get {
				if (PLATFORM_jfieldId == IntPtr.Zero)
					PLATFORM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PLATFORM", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PLATFORM_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PLATFORM_jfieldId == IntPtr.Zero)
					PLATFORM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PLATFORM", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, PLATFORM_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// ID slot for this constant. Reads and writes both depend on it, and either one fills it
		/// if it is still zero.
		/// </summary>
		static IntPtr QUANTCAST_MEASUREMENT_jfieldId;
		[global::Android.Runtime.Register ("QUANTCAST_MEASUREMENT")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType QuantcastMeasurement {
			get {
				if (QUANTCAST_MEASUREMENT_jfieldId == IntPtr.Zero)
					QUANTCAST_MEASUREMENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "QUANTCAST_MEASUREMENT", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, QUANTCAST_MEASUREMENT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (QUANTCAST_MEASUREMENT_jfieldId == IntPtr.Zero)
					QUANTCAST_MEASUREMENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "QUANTCAST_MEASUREMENT", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, QUANTCAST_MEASUREMENT_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for RANDOM. Reading Random returns the same stored constant each time unless
		/// the field is reassigned; the property itself produces no random value.
		/// </summary>
		static IntPtr RANDOM_jfieldId;
		[global::Android.Runtime.Register ("RANDOM")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType Random {
			get {
				if (RANDOM_jfieldId == IntPtr.Zero)
					RANDOM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RANDOM", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, RANDOM_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (RANDOM_jfieldId == IntPtr.Zero)
					RANDOM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RANDOM", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, RANDOM_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// ID slot for REFERRER. Its descriptor string is the same as in every other property here,
		/// because each constant has the enum's own type.
		/// </summary>
		static IntPtr REFERRER_jfieldId;
		[global::Android.Runtime.Register ("REFERRER")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType Referrer {
			get {
				if (REFERRER_jfieldId == IntPtr.Zero)
					REFERRER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "REFERRER", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, REFERRER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (REFERRER_jfieldId == IntPtr.Zero)
					REFERRER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "REFERRER", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, REFERRER_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for REGEX. The property returns the enum constant for that name and does no
		/// pattern matching itself.
		/// </summary>
		static IntPtr REGEX_jfieldId;
		[global::Android.Runtime.Register ("REGEX")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType Regex {
			get {
				if (REGEX_jfieldId == IntPtr.Zero)
					REGEX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "REGEX", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, REGEX_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (REGEX_jfieldId == IntPtr.Zero)
					REGEX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "REGEX", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, REGEX_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// ID slot for REGEX_GROUP, kept separate from the REGEX slot; the two lookups differ only
		/// in the field name.
		/// </summary>
		static IntPtr REGEX_GROUP_jfieldId;
		[global::Android.Runtime.Register ("REGEX_GROUP")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType RegexGroup {
			get {
				if (REGEX_GROUP_jfieldId == IntPtr.Zero)
					REGEX_GROUP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "REGEX_GROUP", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, REGEX_GROUP_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (REGEX_GROUP_jfieldId == IntPtr.Zero)
					REGEX_GROUP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "REGEX_GROUP", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, REGEX_GROUP_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for RESOLUTION. A write stores the given wrapper's Java object in the field;
		/// the old value stays reachable only through wrappers already obtained.
		/// </summary>
		static IntPtr RESOLUTION_jfieldId;
		[global::Android.Runtime.Register ("RESOLUTION")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType Resolution {
			get {
				if (RESOLUTION_jfieldId == IntPtr.Zero)
					RESOLUTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RESOLUTION", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, RESOLUTION_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (RESOLUTION_jfieldId == IntPtr.Zero)
					RESOLUTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RESOLUTION", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, RESOLUTION_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// ID slot for RUNTIME_VERSION. Like the others, it moves from zero to a resolved ID once
		/// and is never cleared here.
		/// </summary>
		static IntPtr RUNTIME_VERSION_jfieldId;
		[global::Android.Runtime.Register ("RUNTIME_VERSION")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType RuntimeVersion {
			get {
				if (RUNTIME_VERSION_jfieldId == IntPtr.Zero)
					RUNTIME_VERSION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RUNTIME_VERSION", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, RUNTIME_VERSION_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (RUNTIME_VERSION_jfieldId == IntPtr.Zero)
					RUNTIME_VERSION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RUNTIME_VERSION", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, RUNTIME_VERSION_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for SDK_VERSION. As with every getter here, the returned wrapper owns the
		/// reference it was given, so callers need no JNI cleanup of their own.
		/// </summary>
		static IntPtr SDK_VERSION_jfieldId;
		[global::Android.Runtime.Register ("SDK_VERSION")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType SdkVersion {
			get {
				if (SDK_VERSION_jfieldId == IntPtr.Zero)
					SDK_VERSION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SDK_VERSION", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SDK_VERSION_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SDK_VERSION_jfieldId == IntPtr.Zero)
					SDK_VERSION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SDK_VERSION", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, SDK_VERSION_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// ID slot for SMART_PIXEL, distinct from the slot of the longer name near the top of the
		/// class that also ends in SMART_PIXEL; each name resolves its own field.
		/// </summary>
		static IntPtr SMART_PIXEL_jfieldId;
		[global::Android.Runtime.Register ("SMART_PIXEL")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType SmartPixel {
			get {
				if (SMART_PIXEL_jfieldId == IntPtr.Zero)
					SMART_PIXEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SMART_PIXEL", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SMART_PIXEL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SMART_PIXEL_jfieldId == IntPtr.Zero)
					SMART_PIXEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SMART_PIXEL", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, SMART_PIXEL_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for STARTS_WITH. The property returns an enum value and does no prefix test
		/// itself.
		/// </summary>
		static IntPtr STARTS_WITH_jfieldId;
		[global::Android.Runtime.Register ("STARTS_WITH")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType StartsWith {
			get {
				if (STARTS_WITH_jfieldId == IntPtr.Zero)
					STARTS_WITH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "STARTS_WITH", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, STARTS_WITH_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (STARTS_WITH_jfieldId == IntPtr.Zero)
					STARTS_WITH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "STARTS_WITH", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, STARTS_WITH_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// ID slot for this constant, filled lazily by whichever accessor runs first.
		/// </summary>
		static IntPtr TARGUS_ADVISOR_jfieldId;
		[global::Android.Runtime.Register ("TARGUS_ADVISOR")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType TargusAdvisor {
			get {
				if (TARGUS_ADVISOR_jfieldId == IntPtr.Zero)
					TARGUS_ADVISOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TARGUS_ADVISOR", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TARGUS_ADVISOR_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TARGUS_ADVISOR_jfieldId == IntPtr.Zero)
					TARGUS_ADVISOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TARGUS_ADVISOR", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, TARGUS_ADVISOR_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for TIME. Reading Time returns the stored enum constant, not a clock value.
		/// </summary>
		static IntPtr TIME_jfieldId;
		[global::Android.Runtime.Register ("TIME")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType Time {
			get {
				if (TIME_jfieldId == IntPtr.Zero)
					TIME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TIME", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TIME_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TIME_jfieldId == IntPtr.Zero)
					TIME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TIME", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, TIME_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// ID slot for this constant. The getter works through class_ref, so the Java class must be
		/// loadable on first access.
		/// </summary>
		static IntPtr TRUSTED_STORES_jfieldId;
		[global::Android.Runtime.Register ("TRUSTED_STORES")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType TrustedStores {
			get {
				if (TRUSTED_STORES_jfieldId == IntPtr.Zero)
					TRUSTED_STORES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRUSTED_STORES", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRUSTED_STORES_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TRUSTED_STORES_jfieldId == IntPtr.Zero)
					TRUSTED_STORES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRUSTED_STORES", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, TRUSTED_STORES_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for TURN_CONVERSION. The getter and setter contain identical lookup code, so
		/// either may run first.
		/// </summary>
		static IntPtr TURN_CONVERSION_jfieldId;
		[global::Android.Runtime.Register ("TURN_CONVERSION")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType TurnConversion {
			get {
				if (TURN_CONVERSION_jfieldId == IntPtr.Zero)
					TURN_CONVERSION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TURN_CONVERSION", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TURN_CONVERSION_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TURN_CONVERSION_jfieldId == IntPtr.Zero)
					TURN_CONVERSION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TURN_CONVERSION", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, TURN_CONVERSION_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// ID slot for TURN_DATA_COLLECTION. The lookup uses the full Java name exactly as written.
		/// </summary>
		static IntPtr TURN_DATA_COLLECTION_jfieldId;
		[global::Android.Runtime.Register ("TURN_DATA_COLLECTION")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType TurnDataCollection {
			get {
				if (TURN_DATA_COLLECTION_jfieldId == IntPtr.Zero)
					TURN_DATA_COLLECTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TURN_DATA_COLLECTION", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TURN_DATA_COLLECTION_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TURN_DATA_COLLECTION_jfieldId == IntPtr.Zero)
					TURN_DATA_COLLECTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TURN_DATA_COLLECTION", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, TURN_DATA_COLLECTION_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for this constant. Its getter follows the same fetch-and-wrap path as every
		/// other constant in the class.
		/// </summary>
		static IntPtr UNIVERSAL_ANALYTICS_jfieldId;
		[global::Android.Runtime.Register ("UNIVERSAL_ANALYTICS")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType UniversalAnalytics {
			get {
				if (UNIVERSAL_ANALYTICS_jfieldId == IntPtr.Zero)
					UNIVERSAL_ANALYTICS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNIVERSAL_ANALYTICS", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UNIVERSAL_ANALYTICS_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (UNIVERSAL_ANALYTICS_jfieldId == IntPtr.Zero)
					UNIVERSAL_ANALYTICS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNIVERSAL_ANALYTICS", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, UNIVERSAL_ANALYTICS_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// ID slot for URL. The property returns the enum constant; it builds or parses nothing.
		/// </summary>
		static IntPtr URL_jfieldId;
		[global::Android.Runtime.Register ("URL")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType Url {
			get {
				if (URL_jfieldId == IntPtr.Zero)
					URL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "URL", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, URL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (URL_jfieldId == IntPtr.Zero)
					URL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "URL", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, URL_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached ID for the last constant declared here. After it, the class moves from field
		/// accessors to the class handle members and the two static methods.
		/// </summary>
		static IntPtr VISUAL_DNA_CONVERSION_jfieldId;
		[global::Android.Runtime.Register ("VISUAL_DNA_CONVERSION")]
		public static global::Com.Google.Analytics.Containertag.Common.FunctionType VisualDnaConversion {
			get {
				if (VISUAL_DNA_CONVERSION_jfieldId == IntPtr.Zero)
					VISUAL_DNA_CONVERSION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VISUAL_DNA_CONVERSION", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VISUAL_DNA_CONVERSION_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (VISUAL_DNA_CONVERSION_jfieldId == IntPtr.Zero)
					VISUAL_DNA_CONVERSION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VISUAL_DNA_CONVERSION", "Lcom/google/analytics/containertag/common/FunctionType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, VISUAL_DNA_CONVERSION_jfieldId, native_value); JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Resolves the Java class on first use and stores it in java_class_handle through the ref
		/// argument; later calls get the stored handle back. Every field and method lookup in this
		/// class goes through here, so the class is loaded lazily, when the first member is
		/// touched.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/analytics/containertag/common/FunctionType", ref java_class_handle);
			}
		}

		/// <summary>
		/// Gives the Java.Lang.Object base the class handle it associates with this binding. It
		/// reuses class_ref, so the base sees the same cached handle as the static members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass; the two together pair this C# type with the Java
		/// class it wraps.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (FunctionType); }
		}

		/// <summary>
		/// Holds the class handle filled in by FindClass. It is zero until class_ref is first read,
		/// and it is shared by every member.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Wraps an existing Java object, and transfer says whether the wrapper takes ownership of
		/// javaReference. Because the constructor is internal, outside code gets instances only
		/// through the properties, ValueOf or Values.
		/// </summary>
		internal FunctionType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Method ID for Java's static valueOf(String), cached after the first call just like the
		/// field IDs.
		/// </summary>
		static IntPtr id_valueOf_Ljava_lang_String_;
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/google/analytics/containertag/common/FunctionType;", "")]
		public static unsafe global::Com.Google.Analytics.Containertag.Common.FunctionType ValueOf (string p0)
		{
			// The descriptor takes a java.lang.String and returns this enum type. It must match
			// the Java method exactly, or the method lookup fails.
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/google/analytics/containertag/common/FunctionType;");
			// Copies the C# string into a new Java string held as a local reference, which this
			// method owns and deletes after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Calls valueOf and wraps the returned local reference, handing its ownership to the
			// wrapper. Java matches names exactly: ValueOf("REGEX") gives the constant the Regex
			// property reads, as long as that field has not been reassigned, while "regex" matches
			// no constant and the Java call throws.
			global::Com.Google.Analytics.Containertag.Common.FunctionType __ret = global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.FunctionType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// Frees the argument string only after valueOf has returned, since Java needs the
			// string alive during the call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Method ID for the static values() method, cached on first use.
		/// </summary>
		static IntPtr id_values;
		[global::Android.Runtime.Register ("values", "()[Lcom/google/analytics/containertag/common/FunctionType;", "")]
		public static unsafe global::Com.Google.Analytics.Containertag.Common.FunctionType[] Values ()
		{
			// The descriptor "()[L...;" takes no arguments and returns an array of this enum type.
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/google/analytics/containertag/common/FunctionType;");
			// values() returns a new Java array holding the enum's constants in declaration order.
			// GetArray turns it into a managed FunctionType[] of wrappers and, under
			// TransferLocalRef, takes over releasing the array reference. Each call produces a
			// fresh managed array, so changing its elements does not affect later calls.
			return (global::Com.Google.Analytics.Containertag.Common.FunctionType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Google.Analytics.Containertag.Common.FunctionType));
		}

	}
}
