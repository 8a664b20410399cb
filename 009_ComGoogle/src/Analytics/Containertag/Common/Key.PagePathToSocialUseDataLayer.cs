/*
 * Gives C# code access to twenty-three static constants of the Java enum Key, from PAGE_PATH to
 * SOCIAL_USE_DATA_LAYER, as static properties that read and write the Java static fields through
 * JNI. Each property has its own cached field ID, which is looked up on first use against the
 * shared class_ref and reused after that. Getters fetch the field as a local reference and hand it
 * to a managed Key wrapper that takes over that reference. Setters turn the managed value into a
 * temporary local reference, store it into the field and delete it. This using directive lets
 * JniHandleOwnership appear unqualified; every other type here is written with global::.
 */
using Android.Runtime;

namespace Com.Google.Analytics.Containertag.Common
{
	/// <java-name>
	/// com/google/analytics/containertag/common/Key
	/// </java-name>
	public sealed partial class Key : global::Java.Lang.Enum
	{
		/// <java-name>
		/// PAGE_PATH
		/// </java-name>
		[global::Android.Runtime.Register ("PAGE_PATH")]
		public static global::Com.Google.Analytics.Containertag.Common.Key PagePath {
			// Only the field ID is cached. Each read asks the JVM for the field's current value,
			// so a change made through the setter, or by Java code, shows up on the next read.
			get {
				// A zero ID means the field has not been looked up yet. The lookup runs once, and
				// its result stays in PAGE_PATH_jfieldId for all later gets and sets of this
				// property, so only the first access pays for the search by name and signature.
				if (PAGE_PATH_jfieldId == global::System.IntPtr.Zero)
					PAGE_PATH_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "PAGE_PATH", "Lcom/google/analytics/containertag/common/Key;");
				// The JVM returns a new local reference to the Key object held in the field, or a
				// zero handle if the field holds null.
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, PAGE_PATH_jfieldId);
				// TransferLocalRef hands the local reference to the wrapper, which then owns and
				// releases it, so the getter needs no DeleteLocalRef of its own. A zero handle
				// yields null instead of a wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The setter shares the ID cache with the getter, so whichever of the two runs first
			// does the lookup.
			set {
				if (PAGE_PATH_jfieldId == global::System.IntPtr.Zero)
					PAGE_PATH_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "PAGE_PATH", "Lcom/google/analytics/containertag/common/Key;");
				// A fresh local reference is made for value so that JNI has a handle to pass. A
				// null value gives a zero handle, which stores null into the Java field.
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				// Once this call sets the field, the Java field holds its own reference to the
				// object, so the local handle is no longer needed.
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, PAGE_PATH_jfieldId, local_value);
				// Releasing the handle here stops repeated sets from piling up local references on
				// a thread that never returns to Java. It must come after SetStaticField, because
				// the handle is invalid once deleted.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// PARTITION
		/// </java-name>
		[global::Android.Runtime.Register ("PARTITION")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Partition {
			get {
				// PARTITION_jfieldId serves only this property. The signature string in the lookup
				// is JNI type notation for an object of class
				// com.google.analytics.containertag.common.Key. Both the name and the signature
				// must match the Java field exactly, and a mismatch only shows up at run time, on
				// first access.
				if (PARTITION_jfieldId == global::System.IntPtr.Zero)
					PARTITION_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "PARTITION", "Lcom/google/analytics/containertag/common/Key;");
				// class_ref is the JNI class handle that every property here shares. The read goes
				// against the class and not an instance because the field is static.
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, PARTITION_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PARTITION_jfieldId == global::System.IntPtr.Zero)
					PARTITION_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "PARTITION", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, PARTITION_jfieldId, local_value);
				// Without this delete, each set would leave one extra local reference alive until
				// the calling native frame ends.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// PIXEL
		/// </java-name>
		[global::Android.Runtime.Register ("PIXEL")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Pixel {
			get {
				// If two threads both see a zero ID, both run the lookup and store the same value,
				// because the JVM returns the same field ID for the same class and field.
				if (PIXEL_jfieldId == global::System.IntPtr.Zero)
					PIXEL_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "PIXEL", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, PIXEL_jfieldId);
				// Key derives from Java.Lang.Enum, so the object returned here is the managed face
				// of a Java enum constant. GetObject may return a wrapper that already exists for
				// the same Java object instead of creating a new one.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PIXEL_jfieldId == global::System.IntPtr.Zero)
					PIXEL_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "PIXEL", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, PIXEL_jfieldId, local_value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// PLATFORM
		/// </java-name>
		[global::Android.Runtime.Register ("PLATFORM")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Platform {
			get {
				// The lookup uses the string "PLATFORM", matching the Register attribute above.
				// Renaming the C# property leaves the JNI name unchanged, but editing the string
				// breaks the lookup.
				if (PLATFORM_jfieldId == global::System.IntPtr.Zero)
					PLATFORM_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "PLATFORM", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, PLATFORM_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PLATFORM_jfieldId == global::System.IntPtr.Zero)
					PLATFORM_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "PLATFORM", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				// The IntPtr argument selects the SetStaticField overload for reference values,
				// which is the kind of field the Key signature describes.
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, PLATFORM_jfieldId, local_value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// PRICES
		/// </java-name>
		[global::Android.Runtime.Register ("PRICES")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Prices {
			get {
				// Trace of the cache: the first Prices get finds PRICES_jfieldId at zero, looks it
				// up and stores it. A later Prices set finds a non-zero value and skips straight
				// to creating the handle.
				if (PRICES_jfieldId == global::System.IntPtr.Zero)
					PRICES_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "PRICES", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, PRICES_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRICES_jfieldId == global::System.IntPtr.Zero)
					PRICES_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "PRICES", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, PRICES_jfieldId, local_value);
				// The order is create handle, store, delete. Swapping the last two would pass a
				// deleted reference to the JVM.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// PRODUCT
		/// </java-name>
		[global::Android.Runtime.Register ("PRODUCT")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Product {
			get {
				if (PRODUCT_jfieldId == global::System.IntPtr.Zero)
					PRODUCT_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "PRODUCT", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, PRODUCT_jfieldId);
				// A null field gives a null Product instead of an exception, so callers must check
				// for null if the Java side can clear the constant.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRODUCT_jfieldId == global::System.IntPtr.Zero)
					PRODUCT_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "PRODUCT", "Lcom/google/analytics/containertag/common/Key;");
				// value is a Key wrapper, so the handle created here points at the Java enum
				// object behind it, not at a copy.
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, PRODUCT_jfieldId, local_value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// PRODUCT_ID
		/// </java-name>
		[global::Android.Runtime.Register ("PRODUCT_ID")]
		public static global::Com.Google.Analytics.Containertag.Common.Key ProductId {
			get {
				// PRODUCT_ID and PRODUCT_IDS differ by one letter. Each has its own ID field and
				// lookup string, and mixing up either pair would silently return the other
				// constant.
				if (PRODUCT_ID_jfieldId == global::System.IntPtr.Zero)
					PRODUCT_ID_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "PRODUCT_ID", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, PRODUCT_ID_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRODUCT_ID_jfieldId == global::System.IntPtr.Zero)
					PRODUCT_ID_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "PRODUCT_ID", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, PRODUCT_ID_jfieldId, local_value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// PRODUCT_IDS
		/// </java-name>
		[global::Android.Runtime.Register ("PRODUCT_IDS")]
		public static global::Com.Google.Analytics.Containertag.Common.Key ProductIds {
			get {
				// This cache field belongs to ProductIds alone. Pointing it at ProductId's cache
				// would make both properties read whichever field was looked up first.
				if (PRODUCT_IDS_jfieldId == global::System.IntPtr.Zero)
					PRODUCT_IDS_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "PRODUCT_IDS", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, PRODUCT_IDS_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRODUCT_IDS_jfieldId == global::System.IntPtr.Zero)
					PRODUCT_IDS_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "PRODUCT_IDS", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				// The write goes to the class-level field, so every Java or C# reader of
				// PRODUCT_IDS sees the new object afterwards.
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, PRODUCT_IDS_jfieldId, local_value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// QUANTITY
		/// </java-name>
		[global::Android.Runtime.Register ("QUANTITY")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Quantity {
			get {
				if (QUANTITY_jfieldId == global::System.IntPtr.Zero)
					QUANTITY_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "QUANTITY", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, QUANTITY_jfieldId);
				// Because the wrapper owns the reference it was given, disposing the returned
				// Quantity releases only that wrapper's handle, not the Java constant itself.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (QUANTITY_jfieldId == global::System.IntPtr.Zero)
					QUANTITY_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "QUANTITY", "Lcom/google/analytics/containertag/common/Key;");
				// A local reference is valid only on the thread that created it, so the handle is
				// made and used within this one call.
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, QUANTITY_jfieldId, local_value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// QUERY_KEY
		/// </java-name>
		[global::Android.Runtime.Register ("QUERY_KEY")]
		public static global::Com.Google.Analytics.Containertag.Common.Key QueryKey {
			get {
				// Lookups always go through class_ref, so this property and every other one depend
				// on that class handle having been set up before first use.
				if (QUERY_KEY_jfieldId == global::System.IntPtr.Zero)
					QUERY_KEY_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "QUERY_KEY", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, QUERY_KEY_jfieldId);
				// Each call makes a new local reference that the wrapper takes over, so calling
				// QueryKey in a loop does not accumulate unreleased references.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (QUERY_KEY_jfieldId == global::System.IntPtr.Zero)
					QUERY_KEY_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "QUERY_KEY", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, QUERY_KEY_jfieldId, local_value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// REFERRER
		/// </java-name>
		[global::Android.Runtime.Register ("REFERRER")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Referrer {
			get {
				// The name string here must be "REFERRER" and the one in ReferrerOverride must be
				// "REFERRER_OVERRIDE". JNI matches field names exactly, so one name is never
				// matched by the other as a prefix.
				if (REFERRER_jfieldId == global::System.IntPtr.Zero)
					REFERRER_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "REFERRER", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, REFERRER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (REFERRER_jfieldId == global::System.IntPtr.Zero)
					REFERRER_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "REFERRER", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				// Writing here changes what Referrer returns to every later caller, because the
				// getter reads the field fresh each time.
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, REFERRER_jfieldId, local_value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// REFERRER_OVERRIDE
		/// </java-name>
		[global::Android.Runtime.Register ("REFERRER_OVERRIDE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key ReferrerOverride {
			get {
				// Each property's ID is resolved on its own. Reading ReferrerOverride does not
				// look up or cache the ID for Referrer, and Referrer does not do so for
				// ReferrerOverride.
				if (REFERRER_OVERRIDE_jfieldId == global::System.IntPtr.Zero)
					REFERRER_OVERRIDE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "REFERRER_OVERRIDE", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, REFERRER_OVERRIDE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (REFERRER_OVERRIDE_jfieldId == global::System.IntPtr.Zero)
					REFERRER_OVERRIDE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "REFERRER_OVERRIDE", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, REFERRER_OVERRIDE_jfieldId, local_value);
				// Deleting the local handle does not affect the field, which keeps its own
				// reference from the SetStaticField call above.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// REVENUE
		/// </java-name>
		[global::Android.Runtime.Register ("REVENUE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Revenue {
			get {
				// The lookup is skipped whenever the ID is non-zero, so only the first access to
				// Revenue pays for resolving the field.
				if (REVENUE_jfieldId == global::System.IntPtr.Zero)
					REVENUE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "REVENUE", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, REVENUE_jfieldId);
				// The generic argument fixes the wrapper type to Key, matching the Key type named
				// in the field signature.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (REVENUE_jfieldId == global::System.IntPtr.Zero)
					REVENUE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "REVENUE", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, REVENUE_jfieldId, local_value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// SAMPLE_RATE
		/// </java-name>
		[global::Android.Runtime.Register ("SAMPLE_RATE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key SampleRate {
			get {
				// SAMPLE_RATE and SITE_SPEED_SAMPLE_RATE are separate Java fields with separate
				// cached IDs, even though their names overlap.
				if (SAMPLE_RATE_jfieldId == global::System.IntPtr.Zero)
					SAMPLE_RATE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "SAMPLE_RATE", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, SAMPLE_RATE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SAMPLE_RATE_jfieldId == global::System.IntPtr.Zero)
					SAMPLE_RATE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "SAMPLE_RATE", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, SAMPLE_RATE_jfieldId, local_value);
				// The handle is freed right after the store, so the cost of one set is one local
				// reference created and one released.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// SEND_HITS_TO_GOOGLE
		/// </java-name>
		[global::Android.Runtime.Register ("SEND_HITS_TO_GOOGLE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key SendHitsToGoogle {
			get {
				// The lookup string SEND_HITS_TO_GOOGLE is the exact Java field name from the
				// Register attribute. The C# name SendHitsToGoogle plays no part in the JNI
				// lookup.
				if (SEND_HITS_TO_GOOGLE_jfieldId == global::System.IntPtr.Zero)
					SEND_HITS_TO_GOOGLE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "SEND_HITS_TO_GOOGLE", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, SEND_HITS_TO_GOOGLE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SEND_HITS_TO_GOOGLE_jfieldId == global::System.IntPtr.Zero)
					SEND_HITS_TO_GOOGLE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "SEND_HITS_TO_GOOGLE", "Lcom/google/analytics/containertag/common/Key;");
				// The conversion runs after the ID check, so the local reference exists only for
				// the store that needs it.
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, SEND_HITS_TO_GOOGLE_jfieldId, local_value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// SERVER_SIDE
		/// </java-name>
		[global::Android.Runtime.Register ("SERVER_SIDE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key ServerSide {
			get {
				if (SERVER_SIDE_jfieldId == global::System.IntPtr.Zero)
					SERVER_SIDE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "SERVER_SIDE", "Lcom/google/analytics/containertag/common/Key;");
				// The static read needs the class handle and the field ID but no object handle,
				// because there is no instance involved.
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, SERVER_SIDE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SERVER_SIDE_jfieldId == global::System.IntPtr.Zero)
					SERVER_SIDE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "SERVER_SIDE", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, SERVER_SIDE_jfieldId, local_value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// SESSION_CONTROL
		/// </java-name>
		[global::Android.Runtime.Register ("SESSION_CONTROL")]
		public static global::Com.Google.Analytics.Containertag.Common.Key SessionControl {
			get {
				if (SESSION_CONTROL_jfieldId == global::System.IntPtr.Zero)
					SESSION_CONTROL_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "SESSION_CONTROL", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, SESSION_CONTROL_jfieldId);
				// A zero return from the read becomes a null Key here, not a wrapper around an
				// empty handle.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SESSION_CONTROL_jfieldId == global::System.IntPtr.Zero)
					SESSION_CONTROL_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "SESSION_CONTROL", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				// Storing through the cached ID relies on it belonging to SESSION_CONTROL of this
				// same class. An ID from another class or field must never be passed here.
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, SESSION_CONTROL_jfieldId, local_value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// SESSION_COOKIE_TIMEOUT
		/// </java-name>
		[global::Android.Runtime.Register ("SESSION_COOKIE_TIMEOUT")]
		public static global::Com.Google.Analytics.Containertag.Common.Key SessionCookieTimeout {
			get {
				// As with every property here, the zero check and the store of the looked-up ID
				// are not guarded by a lock. The lookup itself always gives the same ID.
				if (SESSION_COOKIE_TIMEOUT_jfieldId == global::System.IntPtr.Zero)
					SESSION_COOKIE_TIMEOUT_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "SESSION_COOKIE_TIMEOUT", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, SESSION_COOKIE_TIMEOUT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SESSION_COOKIE_TIMEOUT_jfieldId == global::System.IntPtr.Zero)
					SESSION_COOKIE_TIMEOUT_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "SESSION_COOKIE_TIMEOUT", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, SESSION_COOKIE_TIMEOUT_jfieldId, local_value);
				// The delete balances the ToLocalJniHandle call two lines earlier, so each set
				// leaves the local reference count unchanged.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// SITE_SPEED_SAMPLE_RATE
		/// </java-name>
		[global::Android.Runtime.Register ("SITE_SPEED_SAMPLE_RATE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key SiteSpeedSampleRate {
			get {
				// SITE_SPEED_SAMPLE_RATE_jfieldId is separate from SAMPLE_RATE_jfieldId, so
				// resolving one of these properties leaves the other's cache at zero until it is
				// used.
				if (SITE_SPEED_SAMPLE_RATE_jfieldId == global::System.IntPtr.Zero)
					SITE_SPEED_SAMPLE_RATE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "SITE_SPEED_SAMPLE_RATE", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, SITE_SPEED_SAMPLE_RATE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SITE_SPEED_SAMPLE_RATE_jfieldId == global::System.IntPtr.Zero)
					SITE_SPEED_SAMPLE_RATE_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "SITE_SPEED_SAMPLE_RATE", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, SITE_SPEED_SAMPLE_RATE_jfieldId, local_value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// SOCIAL_ACTION
		/// </java-name>
		[global::Android.Runtime.Register ("SOCIAL_ACTION")]
		public static global::Com.Google.Analytics.Containertag.Common.Key SocialAction {
			get {
				// The three SOCIAL_ACTION and SOCIAL_NETWORK properties, together with
				// SOCIAL_USE_DATA_LAYER, each resolve their own field. Reading one does not warm
				// the cache for the others.
				if (SOCIAL_ACTION_jfieldId == global::System.IntPtr.Zero)
					SOCIAL_ACTION_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "SOCIAL_ACTION", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, SOCIAL_ACTION_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SOCIAL_ACTION_jfieldId == global::System.IntPtr.Zero)
					SOCIAL_ACTION_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "SOCIAL_ACTION", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, SOCIAL_ACTION_jfieldId, local_value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// SOCIAL_ACTION_TARGET
		/// </java-name>
		[global::Android.Runtime.Register ("SOCIAL_ACTION_TARGET")]
		public static global::Com.Google.Analytics.Containertag.Common.Key SocialActionTarget {
			get {
				if (SOCIAL_ACTION_TARGET_jfieldId == global::System.IntPtr.Zero)
					SOCIAL_ACTION_TARGET_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "SOCIAL_ACTION_TARGET", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, SOCIAL_ACTION_TARGET_jfieldId);
				// Ownership of the local reference passes to the wrapper here, which is why this
				// getter, unlike the setter below, ends without a DeleteLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SOCIAL_ACTION_TARGET_jfieldId == global::System.IntPtr.Zero)
					SOCIAL_ACTION_TARGET_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "SOCIAL_ACTION_TARGET", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, SOCIAL_ACTION_TARGET_jfieldId, local_value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// SOCIAL_NETWORK
		/// </java-name>
		[global::Android.Runtime.Register ("SOCIAL_NETWORK")]
		public static global::Com.Google.Analytics.Containertag.Common.Key SocialNetwork {
			get {
				// The signature must name the Key class with slashes and a trailing semicolon. Any
				// other form would not match the field's declared type.
				if (SOCIAL_NETWORK_jfieldId == global::System.IntPtr.Zero)
					SOCIAL_NETWORK_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "SOCIAL_NETWORK", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, SOCIAL_NETWORK_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SOCIAL_NETWORK_jfieldId == global::System.IntPtr.Zero)
					SOCIAL_NETWORK_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "SOCIAL_NETWORK", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				// After this store, SocialNetwork returns the assigned object on every later read
				// until the field is set again.
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, SOCIAL_NETWORK_jfieldId, local_value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <java-name>
		/// SOCIAL_USE_DATA_LAYER
		/// </java-name>
		[global::Android.Runtime.Register ("SOCIAL_USE_DATA_LAYER")]
		public static global::Com.Google.Analytics.Containertag.Common.Key SocialUseDataLayer {
			get {
				// SocialUseDataLayer follows the same pattern as the other properties: resolve the
				// ID once, then reuse it for every read and write.
				if (SOCIAL_USE_DATA_LAYER_jfieldId == global::System.IntPtr.Zero)
					SOCIAL_USE_DATA_LAYER_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "SOCIAL_USE_DATA_LAYER", "Lcom/google/analytics/containertag/common/Key;");
				global::System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, SOCIAL_USE_DATA_LAYER_jfieldId);
				// The returned wrapper reflects the field's value at the moment of the read, so a
				// later set is not visible through a wrapper obtained earlier.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SOCIAL_USE_DATA_LAYER_jfieldId == global::System.IntPtr.Zero)
					SOCIAL_USE_DATA_LAYER_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "SOCIAL_USE_DATA_LAYER", "Lcom/google/analytics/containertag/common/Key;");
				// A null value produces a zero handle, and storing it clears the Java field, so
				// SocialUseDataLayer then reads back as null.
				global::System.IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				global::Android.Runtime.JNIEnv.SetStaticField (class_ref, SOCIAL_USE_DATA_LAYER_jfieldId, local_value);
				// Deleting here, after the store, keeps the setter free of lingering local
				// references regardless of how often it is called.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
			}
		}
	}
}
