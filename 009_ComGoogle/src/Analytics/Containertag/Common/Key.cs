/*
 * Exposes the constants of a Java enum class to C# as static Key properties, each reading or
 * writing one static field of that Java class through JNI. Every property follows the same path:
 * on first use it looks up the Java field's ID by name and type descriptor against class_ref and
 * caches it in its own static IntPtr, then reuses that ID on every later get or set. A get reads
 * the field as a JNI local reference and hands it to Java.Lang.Object.GetObject, which wraps it as
 * a managed Key. A set turns the managed value into a local reference, stores it in the Java field
 * and then releases that local reference. The cached field IDs are the only state the properties
 * keep between calls.
 */
using System;
using Android.Runtime;

namespace Com.Google.Analytics.Containertag.Common {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']"
	[global::Android.Runtime.Register ("com/google/analytics/containertag/common/Key", DoNotGenerateAcw=true)]
	public sealed partial class Key : global::Java.Lang.Enum {
		/// <summary>
		/// One cached JNI field ID per exposed Java field, where IntPtr.Zero means the ID has not
		/// been looked up yet; each property fills in only its own slot, the first time either of
		/// its accessors runs. A field ID stays valid while its class is loaded, so one lookup can
		/// serve every later access instead of repeating the name search each time.
		/// </summary>
		static IntPtr ACCOUNT_jfieldId;
		static IntPtr ACTIVITY_jfieldId;
		static IntPtr ADDITIONAL_PARAMS_jfieldId;
		static IntPtr ADVERTISER_jfieldId;
		static IntPtr ALGORITHM_jfieldId;
		static IntPtr ALLOW_ANCHOR_jfieldId;
		static IntPtr ALLOW_HASH_jfieldId;
		static IntPtr ALLOW_LINKER_jfieldId;
		static IntPtr ANALYTICS_FIELDS_jfieldId;
		static IntPtr ANALYTICS_PASS_THROUGH_jfieldId;
		static IntPtr ANONYMIZE_IP_jfieldId;
		static IntPtr APP_NAME_jfieldId;
		static IntPtr APP_VERSION_jfieldId;
		static IntPtr ARG0_jfieldId;
		static IntPtr ARG1_jfieldId;
		static IntPtr ATTRIBUTE_jfieldId;
		static IntPtr CACHE_BUSTER_jfieldId;
		static IntPtr CACHE_BUSTER_VALUE_jfieldId;
		static IntPtr CAMPAIGN_CONTENT_KEY_jfieldId;
		static IntPtr CAMPAIGN_CONTENT_OVERRIDE_jfieldId;
		static IntPtr CAMPAIGN_COOKIE_TIMEOUT_jfieldId;
		static IntPtr CAMPAIGN_MEDIUM_KEY_jfieldId;
		static IntPtr CAMPAIGN_MEDIUM_OVERRIDE_jfieldId;
		static IntPtr CAMPAIGN_NAME_KEY_jfieldId;
		static IntPtr CAMPAIGN_NAME_OVERRIDE_jfieldId;
		static IntPtr CAMPAIGN_NO_KEY_jfieldId;
		static IntPtr CAMPAIGN_SOURCE_KEY_jfieldId;
		static IntPtr CAMPAIGN_SOURCE_OVERRIDE_jfieldId;
		static IntPtr CAMPAIGN_TERM_KEY_jfieldId;
		static IntPtr CAMPAIGN_TERM_OVERRIDE_jfieldId;
		static IntPtr CAMPAIGN_TRACK_jfieldId;
		static IntPtr CATEGORY_jfieldId;
		static IntPtr CLICK_ID_jfieldId;
		static IntPtr CLIENT_INFO_jfieldId;
		static IntPtr COMPANY_jfieldId;
		static IntPtr COMPONENT_jfieldId;
		static IntPtr CONTENT_DESCRIPTION_jfieldId;
		static IntPtr CONTENT_GROUP_jfieldId;
		static IntPtr CONVERSION_ID_jfieldId;
		static IntPtr COOKIE_DOMAIN_jfieldId;
		static IntPtr COOKIE_EXPIRATION_jfieldId;
		static IntPtr COOKIE_NAME_jfieldId;
		static IntPtr COOKIE_PATH_jfieldId;
		static IntPtr COOKIE_PATH_COPY_jfieldId;
		static IntPtr COUNTRY_jfieldId;
		static IntPtr CURRENCY_CODE_jfieldId;
		static IntPtr CUSTOMER_ID_jfieldId;
		static IntPtr CUSTOM_VARS_jfieldId;
		static IntPtr DATA_PROVIDER_ID_jfieldId;
		static IntPtr DEBUG_jfieldId;
		static IntPtr DECORATE_FORM_jfieldId;
		static IntPtr DECORATE_LINK_jfieldId;
		static IntPtr DEFAULT_PAGES_jfieldId;
		static IntPtr DEFAULT_VALUE_jfieldId;
		static IntPtr DETECT_FLASH_jfieldId;
		static IntPtr DETECT_TITLE_jfieldId;
		static IntPtr DIMENSION_jfieldId;
		static IntPtr DOMAIN_NAME_jfieldId;
		static IntPtr DOUBLE_CLICK_jfieldId;
		static IntPtr ELEMENT_jfieldId;
		static IntPtr EMAIL_jfieldId;
		static IntPtr EMPLOYEE_RANGE_jfieldId;
		static IntPtr ESCAPE_jfieldId;
		static IntPtr EVENT_ACTION_jfieldId;
		static IntPtr EVENT_CATEGORY_jfieldId;
		static IntPtr EVENT_LABEL_jfieldId;
		static IntPtr EVENT_VALUE_jfieldId;
		static IntPtr EXCEPTION_DESCRIPTION_jfieldId;
		static IntPtr EXCEPTION_FATAL_jfieldId;
		static IntPtr FIELDS_TO_SET_jfieldId;
		static IntPtr FORM_OBJECT_jfieldId;
		static IntPtr FUNCTION_jfieldId;
		static IntPtr FUNCTION_CALL_NAME_jfieldId;
		static IntPtr GROUP_jfieldId;
		static IntPtr HIT_CALLBACK_jfieldId;
		static IntPtr HTML_jfieldId;
		static IntPtr ID_jfieldId;
		static IntPtr IGNORED_ORGANIC_jfieldId;
		static IntPtr IGNORED_REF_jfieldId;
		static IntPtr IGNORE_CASE_jfieldId;
		static IntPtr INPUT_FORMAT_jfieldId;
		static IntPtr INSTANCE_LABEL_jfieldId;
		static IntPtr INSTANCE_NAME_jfieldId;
		static IntPtr ITEM_SEPARATOR_jfieldId;
		static IntPtr JAVASCRIPT_jfieldId;
		static IntPtr KEYWORD_jfieldId;
		static IntPtr KEY_VALUE_SEPARATOR_jfieldId;
		static IntPtr LABEL_jfieldId;
		static IntPtr LANGUAGE_jfieldId;
		static IntPtr LINK_jfieldId;
		static IntPtr LINK_BY_POST_jfieldId;
		static IntPtr LINK_ID_jfieldId;
		static IntPtr LIVE_ONLY_jfieldId;
		static IntPtr LOCAL_GIF_PATH_jfieldId;
		static IntPtr LOCATION_jfieldId;
		static IntPtr METRIC_jfieldId;
		static IntPtr NAME_jfieldId;
		static IntPtr NAMESPACE_CODE_jfieldId;
		static IntPtr NAMESPACE_ID_jfieldId;
		static IntPtr NAMESPACE_VALUE_jfieldId;
		static IntPtr NONINTERACTION_jfieldId;
		static IntPtr NOT_DEFAULT_MACRO_jfieldId;
		static IntPtr NO_PADDING_jfieldId;
		static IntPtr NUMBER_jfieldId;
		static IntPtr OPTOUT_jfieldId;
		static IntPtr ORDER_jfieldId;
		static IntPtr ORDER_ID_jfieldId;
		static IntPtr ORDER_VALUE_jfieldId;
		static IntPtr ORDINAL_jfieldId;
		static IntPtr ORGANIC_jfieldId;
		static IntPtr OUTPUT_FORMAT_jfieldId;
		static IntPtr PAGE_jfieldId;
		static IntPtr PAGE_PATH_jfieldId;
		static IntPtr PARTITION_jfieldId;
		static IntPtr PIXEL_jfieldId;
		static IntPtr PLATFORM_jfieldId;
		static IntPtr PRICES_jfieldId;
		static IntPtr PRODUCT_jfieldId;
		static IntPtr PRODUCT_ID_jfieldId;
		static IntPtr PRODUCT_IDS_jfieldId;
		static IntPtr QUANTITY_jfieldId;
		static IntPtr QUERY_KEY_jfieldId;
		static IntPtr REFERRER_jfieldId;
		static IntPtr REFERRER_OVERRIDE_jfieldId;
		static IntPtr REVENUE_jfieldId;
		static IntPtr SAMPLE_RATE_jfieldId;
		static IntPtr SEND_HITS_TO_GOOGLE_jfieldId;
		static IntPtr SERVER_SIDE_jfieldId;
		static IntPtr SESSION_CONTROL_jfieldId;
		static IntPtr SESSION_COOKIE_TIMEOUT_jfieldId;
		static IntPtr SITE_SPEED_SAMPLE_RATE_jfieldId;
		static IntPtr SOCIAL_ACTION_jfieldId;
		static IntPtr SOCIAL_ACTION_TARGET_jfieldId;
		static IntPtr SOCIAL_NETWORK_jfieldId;
		static IntPtr SOCIAL_USE_DATA_LAYER_jfieldId;
		static IntPtr STANDARD_INDUSTRIAL_CLASSIFICATION_jfieldId;
		static IntPtr STRIP_WWW_jfieldId;
		static IntPtr TAG_ID_jfieldId;
		static IntPtr TARGET_URL_jfieldId;
		static IntPtr TIMING_CATEGORY_jfieldId;
		static IntPtr TIMING_LABEL_jfieldId;
		static IntPtr TIMING_SAMPLE_RATE_jfieldId;
		static IntPtr TIMING_VALUE_jfieldId;
		static IntPtr TIMING_VAR_jfieldId;
		static IntPtr TITLE_jfieldId;
		static IntPtr TRACKER_NAME_jfieldId;
		static IntPtr TRACK_APPVIEW_jfieldId;
		static IntPtr TRACK_EVENT_jfieldId;
		static IntPtr TRACK_EXCEPTION_jfieldId;
		static IntPtr TRACK_SOCIAL_jfieldId;
		static IntPtr TRACK_TIMING_jfieldId;
		static IntPtr TRACK_TRANSACTION_jfieldId;
		static IntPtr TRANSACTION_DATALAYER_MAP_jfieldId;
		static IntPtr TRANSACTION_ID_jfieldId;
		static IntPtr TRANSACTION_ITEM_DATALAYER_MAP_jfieldId;
		static IntPtr TRANSACTION_VARIABLE_jfieldId;
		static IntPtr TYPE_jfieldId;
		static IntPtr UNREPEATABLE_jfieldId;
		static IntPtr URL_jfieldId;
		static IntPtr USER_ID_jfieldId;
		static IntPtr USER_VARIABLE_jfieldId;
		static IntPtr USE_DATA_LAYER_jfieldId;
		static IntPtr USE_HASH_jfieldId;
		static IntPtr USE_IFRAME_jfieldId;
		static IntPtr USE_IMAGE_TAG_jfieldId;
		static IntPtr USE_POSTSCRIBE_jfieldId;
		static IntPtr VALUE_jfieldId;
		static IntPtr VALUE_IN_DOLLARS_jfieldId;
		static IntPtr VISITOR_COOKIE_TIMEOUT_jfieldId;
		static IntPtr WIDGET_IDS_jfieldId;
		internal static IntPtr java_class_handle;
		static global::System.IntPtr id_valueOf_Ljava_lang_String_;
		static IntPtr id_values;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='ACCOUNT']"
		[global::Android.Runtime.Register ("ACCOUNT")]
		public static Key Account {
			// The getter and the setter share ACCOUNT_jfieldId, so whichever runs first pays for
			// the lookup and the other reuses its result.
			get {
				// If the lookup throws, the assignment never happens, so the slot stays
				// IntPtr.Zero and the next access tries again instead of using a bad ID.
				if (ACCOUNT_jfieldId == IntPtr.Zero)
					ACCOUNT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ACCOUNT", "Lcom/google/analytics/containertag/common/Key;");
				// The field value comes back as a new JNI local reference; it is not deleted here
				// because the next line passes ownership of it on.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ACCOUNT_jfieldId);
				// TransferLocalRef makes GetObject take over the local reference from the read
				// above, so this getter must not delete it; the result is the managed Key bound to
				// the Java object that ACCOUNT holds right now.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Runs the same lazy lookup as the getter, so setting the property before it has ever
			// been read still resolves the field ID first.
			set {
				if (ACCOUNT_jfieldId == IntPtr.Zero)
					ACCOUNT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ACCOUNT", "Lcom/google/analytics/containertag/common/Key;");
				// Unlike the getter, this local reference stays owned by the setter, which must
				// release it itself once the store is done.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				// After this call the Java static field refers to the same Java object as the
				// local reference, but it does not depend on that reference staying alive.
				JNIEnv.SetStaticField (class_ref, ACCOUNT_jfieldId, __ret);
				// Deleting the local reference right after the store keeps local references from
				// piling up across repeated sets; the field itself keeps the object reachable on
				// the Java side.
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='ACTIVITY']"
		[global::Android.Runtime.Register ("ACTIVITY")]
		public static Key Activity {
			// Activity repeats the Account pattern: the C# name is PascalCase, while the string
			// passed to GetStaticFieldID is the Java field name ACTIVITY, the same name given in
			// the Register attribute above.
			get {
				// On a first call ACTIVITY_jfieldId is IntPtr.Zero, so the lookup runs; on a
				// second call it already holds the ID and this branch is skipped.
				if (ACTIVITY_jfieldId == IntPtr.Zero)
					ACTIVITY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ACTIVITY", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ACTIVITY_jfieldId);
				// Every get reads the Java field afresh, so a Key stored through the setter is
				// what the next get wraps.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The setter checks the same cache slot, so an ID found by an earlier get is reused
			// here without a second lookup.
			set {
				if (ACTIVITY_jfieldId == IntPtr.Zero)
					ACTIVITY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ACTIVITY", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ACTIVITY_jfieldId, __ret);
				// Releases only the setter's own local reference; the stored field is left
				// untouched.
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='ADDITIONAL_PARAMS']"
		[global::Android.Runtime.Register ("ADDITIONAL_PARAMS")]
		public static Key AdditionalParams {
			// The Java name splits at each word with an underscore: AdditionalParams maps to
			// ADDITIONAL_PARAMS, and a mismatch in either the name or the descriptor makes the
			// lookup fail.
			get {
				if (ADDITIONAL_PARAMS_jfieldId == IntPtr.Zero)
					ADDITIONAL_PARAMS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ADDITIONAL_PARAMS", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ADDITIONAL_PARAMS_jfieldId);
				// GetObject takes over the local reference from the read above, so no
				// DeleteLocalRef follows in the getter, unlike in the setter.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Shares ADDITIONAL_PARAMS_jfieldId with the getter above, so both accessors always
			// use the same field ID.
			set {
				if (ADDITIONAL_PARAMS_jfieldId == IntPtr.Zero)
					ADDITIONAL_PARAMS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ADDITIONAL_PARAMS", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ADDITIONAL_PARAMS_jfieldId, __ret);
				// Balances the ToLocalJniHandle call two lines up, one release for each local
				// reference created.
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='ADVERTISER']"
		[global::Android.Runtime.Register ("ADVERTISER")]
		public static Key Advertiser {
			// The descriptor "Lcom/google/analytics/containertag/common/Key;" is the JNI form of
			// an object type: L, the class name with slashes in place of dots, then a semicolon;
			// it says that ADVERTISER is itself typed as Key.
			get {
				if (ADVERTISER_jfieldId == IntPtr.Zero)
					ADVERTISER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ADVERTISER", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ADVERTISER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Same shape as every other setter here: resolve the ID, make a local reference, store
			// it, then release the reference.
			set {
				if (ADVERTISER_jfieldId == IntPtr.Zero)
					ADVERTISER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ADVERTISER", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ADVERTISER_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='ALGORITHM']"
		[global::Android.Runtime.Register ("ALGORITHM")]
		public static Key Algorithm {
			// Algorithm reads the Java field ALGORITHM, a one-word name, so the C# and Java
			// spellings differ only in letter case.
			get {
				if (ALGORITHM_jfieldId == IntPtr.Zero)
					ALGORITHM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALGORITHM", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ALGORITHM_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Because the lookup is lazy, the cost of resolving ALGORITHM falls on whichever
			// accessor happens to run first.
			set {
				if (ALGORITHM_jfieldId == IntPtr.Zero)
					ALGORITHM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALGORITHM", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ALGORITHM_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='ALLOW_ANCHOR']"
		[global::Android.Runtime.Register ("ALLOW_ANCHOR")]
		public static Key AllowAnchor {
			// AllowAnchor maps to ALLOW_ANCHOR; each property here has its own ID slot, so
			// resolving one field does nothing for the others.
			get {
				if (ALLOW_ANCHOR_jfieldId == IntPtr.Zero)
					ALLOW_ANCHOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALLOW_ANCHOR", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ALLOW_ANCHOR_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ALLOW_ANCHOR_jfieldId == IntPtr.Zero)
					ALLOW_ANCHOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALLOW_ANCHOR", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ALLOW_ANCHOR_jfieldId, __ret);
				// Without this delete, each set would leave one more local reference behind until
				// the current native frame returned.
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='ALLOW_HASH']"
		[global::Android.Runtime.Register ("ALLOW_HASH")]
		public static Key AllowHash {
			// Follows the ALLOW_ANCHOR property exactly, with ALLOW_HASH_jfieldId as its own cache
			// slot.
			get {
				if (ALLOW_HASH_jfieldId == IntPtr.Zero)
					ALLOW_HASH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALLOW_HASH", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ALLOW_HASH_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The setter stores the managed value's Java object into ALLOW_HASH, so later gets
			// through this property return a Key bound to that object.
			set {
				if (ALLOW_HASH_jfieldId == IntPtr.Zero)
					ALLOW_HASH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALLOW_HASH", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ALLOW_HASH_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='ALLOW_LINKER']"
		[global::Android.Runtime.Register ("ALLOW_LINKER")]
		public static Key AllowLinker {
			// The getter for ALLOW_LINKER: a one-time lookup, a field read, then a wrap that takes
			// over the local reference.
			get {
				if (ALLOW_LINKER_jfieldId == IntPtr.Zero)
					ALLOW_LINKER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALLOW_LINKER", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ALLOW_LINKER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ALLOW_LINKER_jfieldId == IntPtr.Zero)
					ALLOW_LINKER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALLOW_LINKER", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ALLOW_LINKER_jfieldId, __ret);
				// Released only after SetStaticField has returned, since the store still needs
				// this handle until then.
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='ANALYTICS_FIELDS']"
		[global::Android.Runtime.Register ("ANALYTICS_FIELDS")]
		public static Key AnalyticsFields {
			// AnalyticsFields maps to ANALYTICS_FIELDS; the cached ID lives for the rest of the
			// process, because nothing here resets it to IntPtr.Zero.
			get {
				if (ANALYTICS_FIELDS_jfieldId == IntPtr.Zero)
					ANALYTICS_FIELDS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ANALYTICS_FIELDS", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ANALYTICS_FIELDS_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Same cache check as the getter, kept on its own so that either accessor can be the
			// first to run.
			set {
				if (ANALYTICS_FIELDS_jfieldId == IntPtr.Zero)
					ANALYTICS_FIELDS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ANALYTICS_FIELDS", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ANALYTICS_FIELDS_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='ANALYTICS_PASS_THROUGH']"
		[global::Android.Runtime.Register ("ANALYTICS_PASS_THROUGH")]
		public static Key AnalyticsPassThrough {
			// AnalyticsPassThrough maps to the three-word Java name ANALYTICS_PASS_THROUGH, one
			// underscore between each pair of words.
			get {
				if (ANALYTICS_PASS_THROUGH_jfieldId == IntPtr.Zero)
					ANALYTICS_PASS_THROUGH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ANALYTICS_PASS_THROUGH", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ANALYTICS_PASS_THROUGH_jfieldId);
				// Passing TransferLocalRef means the local reference from the field read is
				// released by the wrapping step, not by this getter.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writing through this property changes the Java static field itself, so any Java code
			// that reads ANALYTICS_PASS_THROUGH afterwards sees the new object.
			set {
				if (ANALYTICS_PASS_THROUGH_jfieldId == IntPtr.Zero)
					ANALYTICS_PASS_THROUGH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ANALYTICS_PASS_THROUGH", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ANALYTICS_PASS_THROUGH_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='ANONYMIZE_IP']"
		[global::Android.Runtime.Register ("ANONYMIZE_IP")]
		public static Key AnonymizeIp {
			// AnonymizeIp maps to ANONYMIZE_IP; the two-letter word is written Ip in C# and IP in
			// Java.
			get {
				if (ANONYMIZE_IP_jfieldId == IntPtr.Zero)
					ANONYMIZE_IP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ANONYMIZE_IP", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ANONYMIZE_IP_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ANONYMIZE_IP_jfieldId == IntPtr.Zero)
					ANONYMIZE_IP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ANONYMIZE_IP", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ANONYMIZE_IP_jfieldId, __ret);
				// Frees the setter's local reference, matching the single ToLocalJniHandle call
				// above.
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='APP_NAME']"
		[global::Android.Runtime.Register ("APP_NAME")]
		public static Key AppName {
			// AppName maps to APP_NAME and keeps its ID in APP_NAME_jfieldId, separate from the
			// APP_VERSION slot that follows.
			get {
				if (APP_NAME_jfieldId == IntPtr.Zero)
					APP_NAME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "APP_NAME", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, APP_NAME_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The setter never touches the getter's result; it builds its own local reference from
			// value.
			set {
				if (APP_NAME_jfieldId == IntPtr.Zero)
					APP_NAME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "APP_NAME", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, APP_NAME_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='APP_VERSION']"
		[global::Android.Runtime.Register ("APP_VERSION")]
		public static Key AppVersion {
			// The APP_VERSION getter resolves its ID independently, even though it is the
			// neighbouring field of APP_NAME in the same class.
			get {
				if (APP_VERSION_jfieldId == IntPtr.Zero)
					APP_VERSION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "APP_VERSION", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, APP_VERSION_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (APP_VERSION_jfieldId == IntPtr.Zero)
					APP_VERSION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "APP_VERSION", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, APP_VERSION_jfieldId, __ret);
				// Releasing here is safe because the Java field now holds the object on its own
				// account.
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='ARG0']"
		[global::Android.Runtime.Register ("ARG0")]
		public static Key Arg0 {
			// Arg0 maps to ARG0; the digit carries over unchanged, and the name passed to the
			// lookup must match the Java field exactly, including case.
			get {
				if (ARG0_jfieldId == IntPtr.Zero)
					ARG0_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ARG0", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ARG0_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// A set before any get still resolves ARG0 first, since the cache check here sees
			// IntPtr.Zero.
			set {
				if (ARG0_jfieldId == IntPtr.Zero)
					ARG0_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ARG0", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ARG0_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='ARG1']"
		[global::Android.Runtime.Register ("ARG1")]
		public static Key Arg1 {
			// Arg1 uses its own slot ARG1_jfieldId, so resolving ARG0 does not resolve this field.
			get {
				if (ARG1_jfieldId == IntPtr.Zero)
					ARG1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ARG1", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ARG1_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ARG1_jfieldId == IntPtr.Zero)
					ARG1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ARG1", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ARG1_jfieldId, __ret);
				// One local reference is created and one is released per call, so repeated sets
				// leave none behind.
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='ATTRIBUTE']"
		[global::Android.Runtime.Register ("ATTRIBUTE")]
		public static Key Attribute {
			// Attribute maps to ATTRIBUTE and follows the same lazy lookup, read and wrap as every
			// getter above.
			get {
				if (ATTRIBUTE_jfieldId == IntPtr.Zero)
					ATTRIBUTE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ATTRIBUTE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ATTRIBUTE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Shares ATTRIBUTE_jfieldId with the getter, so the field is looked up once for both
			// accessors.
			set {
				if (ATTRIBUTE_jfieldId == IntPtr.Zero)
					ATTRIBUTE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ATTRIBUTE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ATTRIBUTE_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CACHE_BUSTER']"
		[global::Android.Runtime.Register ("CACHE_BUSTER")]
		public static Key CacheBuster {
			// CacheBuster maps to CACHE_BUSTER, and its slot is separate from
			// CACHE_BUSTER_VALUE_jfieldId even though the two names share a prefix.
			get {
				if (CACHE_BUSTER_jfieldId == IntPtr.Zero)
					CACHE_BUSTER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CACHE_BUSTER", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CACHE_BUSTER_jfieldId);
				// As in every getter here, ownership of the local reference passes to GetObject,
				// which returns the managed Key for CACHE_BUSTER.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The last setter follows the same order as all the others: resolve the ID if the slot
			// is still IntPtr.Zero, store the value, then release the local reference.
			set {
				if (CACHE_BUSTER_jfieldId == IntPtr.Zero)
					CACHE_BUSTER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CACHE_BUSTER", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, CACHE_BUSTER_jfieldId, __ret);
				// Frees the local reference right after the store, as every setter in the class
				// does.
				JNIEnv.DeleteLocalRef (__ret);
			}
		}
	}
}
