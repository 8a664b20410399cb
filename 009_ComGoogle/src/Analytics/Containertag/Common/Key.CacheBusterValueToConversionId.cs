/*
 * Exposes static constants of a Java enum class to C# as static properties, each bound through JNI
 * to the Java static field named in its Register attribute. Every getter resolves the field ID on
 * first use, caches it in a per-field static, reads the field and wraps the returned local
 * reference in a managed Key peer. Every setter resolves the same cached ID, turns the managed
 * value into a local JNI reference, stores it in the Java field and then deletes that reference.
 * All members go through class_ref for both the ID lookup and the field access, so it must hold a
 * valid class handle before any property is read or written.
 */
using System;
using Android.Runtime;

namespace Com.Google.Analytics.Containertag.Common {
	
	public sealed partial class Key : global::Java.Lang.Enum {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CACHE_BUSTER_VALUE']"
		[Register ("CACHE_BUSTER_VALUE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CacheBusterValue {
			// Getter for CACHE_BUSTER_VALUE. Each call crosses into the Java runtime and reads the
			// field again rather than returning a stored managed object, so a caller that needs
			// the key in a loop can keep the returned Key itself.
			get {
				// IntPtr.Zero marks an ID that has not been resolved yet. Once GetStaticFieldID
				// succeeds, the ID stays valid while the class stays loaded, so later calls skip
				// the name-and-signature search. The descriptor string is a JNI type signature
				// saying the field's type is the Key class itself.
				if (CACHE_BUSTER_VALUE_jfieldId == IntPtr.Zero)
					CACHE_BUSTER_VALUE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CACHE_BUSTER_VALUE", "Lcom/google/analytics/containertag/common/Key;");
				// GetStaticObjectField hands back a local reference. It belongs to the current
				// native frame and has to be either released or given an owner before the getter
				// returns.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CACHE_BUSTER_VALUE_jfieldId);
				// TransferLocalRef passes ownership of the local reference to GetObject, which
				// releases it after wrapping. That is why this getter has no DeleteLocalRef call,
				// unlike the setter. A zero handle, meaning the Java field is null, yields a null
				// result instead of a wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The setter shares the cached field ID with the getter, so whichever accessor runs
			// first pays for the lookup.
			set  {
				// This is the same lazy lookup as in the getter. The getter and setter must use
				// identical name and descriptor strings, or they would resolve different fields or
				// fail the lookup.
				if (CACHE_BUSTER_VALUE_jfieldId == IntPtr.Zero)
					CACHE_BUSTER_VALUE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CACHE_BUSTER_VALUE", "Lcom/google/analytics/containertag/common/Key;");
				// ToLocalJniHandle has to produce the handle before SetStaticField can use it.
				// After the store, the Java static field holds its own reference to the object, so
				// the temporary handle is no longer needed.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, CACHE_BUSTER_VALUE_jfieldId, __ret);
				// Here the setter itself created the local reference, so nothing else frees it.
				// Deleting it keeps the thread's local-reference table from growing when the
				// setter runs repeatedly inside one native frame.
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CAMPAIGN_CONTENT_KEY']"
		[Register ("CAMPAIGN_CONTENT_KEY")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CampaignContentKey {
			// Reads CAMPAIGN_CONTENT_KEY using the same pattern: a cached field ID, a static field
			// read, and a wrapped result.
			get {
				// This ID cache is separate from the one for CACHE_BUSTER_VALUE. Resolving one
				// field does not resolve any other, so each property does its first lookup
				// independently.
				if (CAMPAIGN_CONTENT_KEY_jfieldId == IntPtr.Zero)
					CAMPAIGN_CONTENT_KEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_CONTENT_KEY", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CAMPAIGN_CONTENT_KEY_jfieldId);
				// Ownership of the local reference moves to the wrapper here, so adding a manual
				// DeleteLocalRef after this line would release the same reference twice.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (CAMPAIGN_CONTENT_KEY_jfieldId == IntPtr.Zero)
					CAMPAIGN_CONTENT_KEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_CONTENT_KEY", "Lcom/google/analytics/containertag/common/Key;");
				// The value is converted to a JNI handle and written in one statement line.
				// Splitting it apart is safe only if the handle is still deleted after the write.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, CAMPAIGN_CONTENT_KEY_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CAMPAIGN_CONTENT_OVERRIDE']"
		[Register ("CAMPAIGN_CONTENT_OVERRIDE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CampaignContentOverride {
			// Reads CAMPAIGN_CONTENT_OVERRIDE. Because the returned Key is a fresh wrap of
			// whatever the Java field holds at call time, a value written earlier through the
			// setter is what later reads return.
			get {
				if (CAMPAIGN_CONTENT_OVERRIDE_jfieldId == IntPtr.Zero)
					CAMPAIGN_CONTENT_OVERRIDE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_CONTENT_OVERRIDE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CAMPAIGN_CONTENT_OVERRIDE_jfieldId);
				// The generic argument fixes the managed type of the result as Key. The field
				// descriptor used in the lookup also declares Key, so the two agree.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (CAMPAIGN_CONTENT_OVERRIDE_jfieldId == IntPtr.Zero)
					CAMPAIGN_CONTENT_OVERRIDE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_CONTENT_OVERRIDE", "Lcom/google/analytics/containertag/common/Key;");
				// SetStaticField takes the handle as a raw IntPtr. The managed value is not kept
				// alive by this call, and only the Java-side reference that the field stores
				// survives it.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, CAMPAIGN_CONTENT_OVERRIDE_jfieldId, __ret);
				// Each setter releases exactly the one local reference it created, and it does so
				// after the store, never before.
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CAMPAIGN_COOKIE_TIMEOUT']"
		[Register ("CAMPAIGN_COOKIE_TIMEOUT")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CampaignCookieTimeout {
			// Reads CAMPAIGN_COOKIE_TIMEOUT. Despite the name, the field's declared type is Key,
			// not a number, as the descriptor shows, so no numeric timeout is read here.
			get {
				// The first call on a thread pays for GetStaticFieldID, and every later call goes
				// straight to the field read.
				if (CAMPAIGN_COOKIE_TIMEOUT_jfieldId == IntPtr.Zero)
					CAMPAIGN_COOKIE_TIMEOUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_COOKIE_TIMEOUT", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CAMPAIGN_COOKIE_TIMEOUT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (CAMPAIGN_COOKIE_TIMEOUT_jfieldId == IntPtr.Zero)
					CAMPAIGN_COOKIE_TIMEOUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_COOKIE_TIMEOUT", "Lcom/google/analytics/containertag/common/Key;");
				// Writes CAMPAIGN_COOKIE_TIMEOUT through the shared class handle. If class_ref is
				// not valid at this point, both the lookup and the store fail together.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, CAMPAIGN_COOKIE_TIMEOUT_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CAMPAIGN_MEDIUM_KEY']"
		[Register ("CAMPAIGN_MEDIUM_KEY")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CampaignMediumKey {
			// Reads CAMPAIGN_MEDIUM_KEY using the same cached-ID read path as the properties
			// above.
			get {
				if (CAMPAIGN_MEDIUM_KEY_jfieldId == IntPtr.Zero)
					CAMPAIGN_MEDIUM_KEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_MEDIUM_KEY", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CAMPAIGN_MEDIUM_KEY_jfieldId);
				// The result wraps a reference that the Java field also holds. The managed wrapper
				// does not own the field's value, only its own reference to the same object.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (CAMPAIGN_MEDIUM_KEY_jfieldId == IntPtr.Zero)
					CAMPAIGN_MEDIUM_KEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_MEDIUM_KEY", "Lcom/google/analytics/containertag/common/Key;");
				// The local handle is created only to carry the value across JNI for this one
				// store.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, CAMPAIGN_MEDIUM_KEY_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CAMPAIGN_MEDIUM_OVERRIDE']"
		[Register ("CAMPAIGN_MEDIUM_OVERRIDE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CampaignMediumOverride {
			// Reads CAMPAIGN_MEDIUM_OVERRIDE. The getter and setter pair below always address the
			// same Java field through one shared ID variable.
			get {
				if (CAMPAIGN_MEDIUM_OVERRIDE_jfieldId == IntPtr.Zero)
					CAMPAIGN_MEDIUM_OVERRIDE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_MEDIUM_OVERRIDE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CAMPAIGN_MEDIUM_OVERRIDE_jfieldId);
				// A Java null in the field comes back as a null Key, so callers should not assume
				// every constant is populated.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (CAMPAIGN_MEDIUM_OVERRIDE_jfieldId == IntPtr.Zero)
					CAMPAIGN_MEDIUM_OVERRIDE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_MEDIUM_OVERRIDE", "Lcom/google/analytics/containertag/common/Key;");
				// The write replaces whatever Key the Java static field held before. The old value
				// is not returned or released here.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, CAMPAIGN_MEDIUM_OVERRIDE_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CAMPAIGN_NAME_KEY']"
		[Register ("CAMPAIGN_NAME_KEY")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CampaignNameKey {
			// Reads CAMPAIGN_NAME_KEY. No managed copy of the value is kept between calls, so each
			// read reflects the field's current Java value.
			get {
				if (CAMPAIGN_NAME_KEY_jfieldId == IntPtr.Zero)
					CAMPAIGN_NAME_KEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_NAME_KEY", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CAMPAIGN_NAME_KEY_jfieldId);
				// TransferLocalRef applies because GetStaticObjectField returned a local
				// reference, not a global one.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (CAMPAIGN_NAME_KEY_jfieldId == IntPtr.Zero)
					CAMPAIGN_NAME_KEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_NAME_KEY", "Lcom/google/analytics/containertag/common/Key;");
				// The handle is created, stored and then freed on the next line, all within this
				// setter call.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, CAMPAIGN_NAME_KEY_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CAMPAIGN_NAME_OVERRIDE']"
		[Register ("CAMPAIGN_NAME_OVERRIDE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CampaignNameOverride {
			// Reads CAMPAIGN_NAME_OVERRIDE. Its lookup uses the field name from the Register
			// attribute above it, not the C# property name.
			get {
				if (CAMPAIGN_NAME_OVERRIDE_jfieldId == IntPtr.Zero)
					CAMPAIGN_NAME_OVERRIDE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_NAME_OVERRIDE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CAMPAIGN_NAME_OVERRIDE_jfieldId);
				// After this line the local reference belongs to the wrapper logic, and the getter
				// does no further cleanup.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (CAMPAIGN_NAME_OVERRIDE_jfieldId == IntPtr.Zero)
					CAMPAIGN_NAME_OVERRIDE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_NAME_OVERRIDE", "Lcom/google/analytics/containertag/common/Key;");
				// The write goes to class_ref's static field, so it is visible to every Java and
				// C# reader of CAMPAIGN_NAME_OVERRIDE in the process.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, CAMPAIGN_NAME_OVERRIDE_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CAMPAIGN_NO_KEY']"
		[Register ("CAMPAIGN_NO_KEY")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CampaignNoKey {
			// Reads CAMPAIGN_NO_KEY using the same pattern; the descriptor string is the same one
			// every property in this class uses.
			get {
				if (CAMPAIGN_NO_KEY_jfieldId == IntPtr.Zero)
					CAMPAIGN_NO_KEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_NO_KEY", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CAMPAIGN_NO_KEY_jfieldId);
				// The wrapper returned here is the only managed view of this read, and a second
				// read produces its result independently.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (CAMPAIGN_NO_KEY_jfieldId == IntPtr.Zero)
					CAMPAIGN_NO_KEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_NO_KEY", "Lcom/google/analytics/containertag/common/Key;");
				// The order in this statement is required: the handle must exist before
				// SetStaticField reads it, and it must survive until the store completes.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, CAMPAIGN_NO_KEY_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CAMPAIGN_SOURCE_KEY']"
		[Register ("CAMPAIGN_SOURCE_KEY")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CampaignSourceKey {
			// Reads CAMPAIGN_SOURCE_KEY. A misspelt field name in the lookup string would make
			// GetStaticFieldID fail on the first access, not at compile time.
			get {
				if (CAMPAIGN_SOURCE_KEY_jfieldId == IntPtr.Zero)
					CAMPAIGN_SOURCE_KEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_SOURCE_KEY", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CAMPAIGN_SOURCE_KEY_jfieldId);
				// A fresh local reference is consumed on each call, so repeated reads do not build
				// up references in the native frame.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (CAMPAIGN_SOURCE_KEY_jfieldId == IntPtr.Zero)
					CAMPAIGN_SOURCE_KEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_SOURCE_KEY", "Lcom/google/analytics/containertag/common/Key;");
				// Converting the Key to a local handle lets JNI see the underlying Java object.
				// The field then references that same object, not a copy of it.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, CAMPAIGN_SOURCE_KEY_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CAMPAIGN_SOURCE_OVERRIDE']"
		[Register ("CAMPAIGN_SOURCE_OVERRIDE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CampaignSourceOverride {
			// Reads CAMPAIGN_SOURCE_OVERRIDE using the cached field ID held in
			// CAMPAIGN_SOURCE_OVERRIDE_jfieldId.
			get {
				if (CAMPAIGN_SOURCE_OVERRIDE_jfieldId == IntPtr.Zero)
					CAMPAIGN_SOURCE_OVERRIDE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_SOURCE_OVERRIDE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CAMPAIGN_SOURCE_OVERRIDE_jfieldId);
				// Ownership passes to GetObject, so this getter leaves no local reference behind.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (CAMPAIGN_SOURCE_OVERRIDE_jfieldId == IntPtr.Zero)
					CAMPAIGN_SOURCE_OVERRIDE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_SOURCE_OVERRIDE", "Lcom/google/analytics/containertag/common/Key;");
				// Writes CAMPAIGN_SOURCE_OVERRIDE. The Java-side reference stored in the field
				// outlives this call, while the local handle does not.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, CAMPAIGN_SOURCE_OVERRIDE_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CAMPAIGN_TERM_KEY']"
		[Register ("CAMPAIGN_TERM_KEY")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CampaignTermKey {
			// Reads CAMPAIGN_TERM_KEY. Like every getter in the class, it performs at most one ID
			// lookup and one field read per call.
			get {
				if (CAMPAIGN_TERM_KEY_jfieldId == IntPtr.Zero)
					CAMPAIGN_TERM_KEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_TERM_KEY", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CAMPAIGN_TERM_KEY_jfieldId);
				// The wrapped Key is typed by the generic argument, which matches the Key
				// descriptor passed to the lookup.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (CAMPAIGN_TERM_KEY_jfieldId == IntPtr.Zero)
					CAMPAIGN_TERM_KEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_TERM_KEY", "Lcom/google/analytics/containertag/common/Key;");
				// The handle is local to this call and is freed on the next line after the store.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, CAMPAIGN_TERM_KEY_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CAMPAIGN_TERM_OVERRIDE']"
		[Register ("CAMPAIGN_TERM_OVERRIDE")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CampaignTermOverride {
			// Reads CAMPAIGN_TERM_OVERRIDE, sharing its ID cache with the matching setter.
			get {
				if (CAMPAIGN_TERM_OVERRIDE_jfieldId == IntPtr.Zero)
					CAMPAIGN_TERM_OVERRIDE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_TERM_OVERRIDE", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CAMPAIGN_TERM_OVERRIDE_jfieldId);
				// TransferLocalRef releases the local reference once it is wrapped, so no explicit
				// cleanup follows.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (CAMPAIGN_TERM_OVERRIDE_jfieldId == IntPtr.Zero)
					CAMPAIGN_TERM_OVERRIDE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_TERM_OVERRIDE", "Lcom/google/analytics/containertag/common/Key;");
				// The store makes the field reference the same Java object that the managed value
				// wraps.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, CAMPAIGN_TERM_OVERRIDE_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CAMPAIGN_TRACK']"
		[Register ("CAMPAIGN_TRACK")]
		public static global::Com.Google.Analytics.Containertag.Common.Key CampaignTrack {
			// Reads CAMPAIGN_TRACK. Its lookup string and its Register name match, which keeps the
			// getter and setter on one field.
			get {
				if (CAMPAIGN_TRACK_jfieldId == IntPtr.Zero)
					CAMPAIGN_TRACK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_TRACK", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CAMPAIGN_TRACK_jfieldId);
				// A null Java field gives a null result here, so check for it before
				// dereferencing.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (CAMPAIGN_TRACK_jfieldId == IntPtr.Zero)
					CAMPAIGN_TRACK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAMPAIGN_TRACK", "Lcom/google/analytics/containertag/common/Key;");
				// Writes CAMPAIGN_TRACK using the ID resolved by whichever accessor ran first.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, CAMPAIGN_TRACK_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CATEGORY']"
		[Register ("CATEGORY")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Category {
			// Reads CATEGORY. The short field name is passed to the lookup exactly as written,
			// because JNI field lookups match names literally.
			get {
				if (CATEGORY_jfieldId == IntPtr.Zero)
					CATEGORY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CATEGORY", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CATEGORY_jfieldId);
				// The returned wrapper owns no reference that the caller has to release.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (CATEGORY_jfieldId == IntPtr.Zero)
					CATEGORY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CATEGORY", "Lcom/google/analytics/containertag/common/Key;");
				// Writes CATEGORY, with the local handle freed on the following line.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, CATEGORY_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CLICK_ID']"
		[Register ("CLICK_ID")]
		public static global::Com.Google.Analytics.Containertag.Common.Key ClickId {
			// Reads CLICK_ID using the same cached-ID pattern as every other property in this
			// class.
			get {
				if (CLICK_ID_jfieldId == IntPtr.Zero)
					CLICK_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CLICK_ID", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CLICK_ID_jfieldId);
				// The local reference is consumed by the wrapper, so none is left in the current
				// frame.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (CLICK_ID_jfieldId == IntPtr.Zero)
					CLICK_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CLICK_ID", "Lcom/google/analytics/containertag/common/Key;");
				// The value is written into the Java field, and the Java field keeps its own
				// reference to it.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, CLICK_ID_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CLIENT_INFO']"
		[Register ("CLIENT_INFO")]
		public static global::Com.Google.Analytics.Containertag.Common.Key ClientInfo {
			// Reads CLIENT_INFO. As the descriptor shows, the field holds a Key, not a structured
			// info object.
			get {
				if (CLIENT_INFO_jfieldId == IntPtr.Zero)
					CLIENT_INFO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CLIENT_INFO", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CLIENT_INFO_jfieldId);
				// Ownership transfer means this getter never calls DeleteLocalRef itself.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (CLIENT_INFO_jfieldId == IntPtr.Zero)
					CLIENT_INFO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CLIENT_INFO", "Lcom/google/analytics/containertag/common/Key;");
				// Writes CLIENT_INFO, and the local handle created for the store is released right
				// after it.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, CLIENT_INFO_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='COMPANY']"
		[Register ("COMPANY")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Company {
			// Reads COMPANY using the cached field ID stored in COMPANY_jfieldId.
			get {
				if (COMPANY_jfieldId == IntPtr.Zero)
					COMPANY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COMPANY", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, COMPANY_jfieldId);
				// Each read wraps the field's current reference, so a change made on the Java side
				// shows up on the next read.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (COMPANY_jfieldId == IntPtr.Zero)
					COMPANY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COMPANY", "Lcom/google/analytics/containertag/common/Key;");
				// The store replaces the previous Key held by COMPANY.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, COMPANY_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='COMPONENT']"
		[Register ("COMPONENT")]
		public static global::Com.Google.Analytics.Containertag.Common.Key Component {
			// Reads COMPONENT. Its field ID cache is resolved on first access and reused
			// afterwards.
			get {
				if (COMPONENT_jfieldId == IntPtr.Zero)
					COMPONENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COMPONENT", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, COMPONENT_jfieldId);
				// The wrapper takes the local reference, which keeps the frame's reference table
				// from growing.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (COMPONENT_jfieldId == IntPtr.Zero)
					COMPONENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COMPONENT", "Lcom/google/analytics/containertag/common/Key;");
				// Writes COMPONENT through class_ref, the same class handle used for the lookup.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, COMPONENT_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CONTENT_DESCRIPTION']"
		[Register ("CONTENT_DESCRIPTION")]
		public static global::Com.Google.Analytics.Containertag.Common.Key ContentDescription {
			// Reads CONTENT_DESCRIPTION using the same lookup, read and wrap sequence as above.
			get {
				if (CONTENT_DESCRIPTION_jfieldId == IntPtr.Zero)
					CONTENT_DESCRIPTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CONTENT_DESCRIPTION", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CONTENT_DESCRIPTION_jfieldId);
				// The result is null when the Java field holds null, and otherwise it is a Key
				// wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (CONTENT_DESCRIPTION_jfieldId == IntPtr.Zero)
					CONTENT_DESCRIPTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CONTENT_DESCRIPTION", "Lcom/google/analytics/containertag/common/Key;");
				// The handle is created for this single store and is deleted on the next line.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, CONTENT_DESCRIPTION_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CONTENT_GROUP']"
		[Register ("CONTENT_GROUP")]
		public static global::Com.Google.Analytics.Containertag.Common.Key ContentGroup {
			// Reads CONTENT_GROUP. A failing lookup at first use surfaces here instead of when the
			// class loads.
			get {
				if (CONTENT_GROUP_jfieldId == IntPtr.Zero)
					CONTENT_GROUP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CONTENT_GROUP", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CONTENT_GROUP_jfieldId);
				// TransferLocalRef hands cleanup of the local reference to GetObject.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (CONTENT_GROUP_jfieldId == IntPtr.Zero)
					CONTENT_GROUP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CONTENT_GROUP", "Lcom/google/analytics/containertag/common/Key;");
				// Writes CONTENT_GROUP, so later reads through the getter return the newly stored
				// Key.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, CONTENT_GROUP_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}



		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.common']/class[@name='Key']/field[@name='CONVERSION_ID']"
		[Register ("CONVERSION_ID")]
		public static global::Com.Google.Analytics.Containertag.Common.Key ConversionId {
			// Reads CONVERSION_ID, the last constant bound in this part of the class, using the
			// same cached-ID pattern.
			get {
				if (CONVERSION_ID_jfieldId == IntPtr.Zero)
					CONVERSION_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CONVERSION_ID", "Lcom/google/analytics/containertag/common/Key;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CONVERSION_ID_jfieldId);
				// Wrapping consumes the local reference, so this getter leaves nothing to free.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Common.Key>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (CONVERSION_ID_jfieldId == IntPtr.Zero)
					CONVERSION_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CONVERSION_ID", "Lcom/google/analytics/containertag/common/Key;");
				// The store makes CONVERSION_ID reference the given Key's Java object, and the
				// local handle is then deleted.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, CONVERSION_ID_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}
	}
}
