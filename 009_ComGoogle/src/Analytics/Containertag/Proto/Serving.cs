/*
 * Exposes two Java enum types, nested in a Java class, to managed code as wrappers that hold a JNI
 * reference to a Java object rather than managed values. Each nested type finds its Java class
 * once through class_ref. For each member it looks up a field or method ID the first time that
 * member is used, keeps the ID in a static field and reuses it afterwards. Static properties read
 * or write the Java enum constants, ValueOf and Values call the Java static lookups, and Number
 * calls the instance getNumber. Returned Java references go to GetObject or GetArray with
 * TransferLocalRef, so the wrapper takes over each local reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Analytics.Containertag.Proto {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.containertag.proto']/class[@name='Serving']"
	[global::Android.Runtime.Register ("com/google/analytics/containertag/proto/Serving", DoNotGenerateAcw=true)]
	public sealed class Serving : global::Java.Lang.Object {


		// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.containertag.proto']/class[@name='Serving.ResourceState']"
		[global::Android.Runtime.Register ("com/google/analytics/containertag/proto/Serving$ResourceState", DoNotGenerateAcw=true)]
		public sealed class ResourceState : global::Java.Lang.Enum {
			/// <summary>
			/// Cached JNI class handle for ResourceState, zero until class_ref first runs; it hides
			/// the inherited handle so this type resolves its own Java class and not the base enum
			/// class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// FindClass fills java_class_handle on the first call and returns the stored handle
			/// after that, so every ID lookup below works against the same class reference.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/google/analytics/containertag/proto/Serving$ResourceState", ref java_class_handle);
				}
			}

			/// <summary>
			/// Reports the Java class this wrapper binds to the Java.Lang.Object machinery, paired
			/// with ThresholdType below.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// The managed type that corresponds to the Java class given by ThresholdClass; the two
			/// must describe the same enum.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (ResourceState); }
			}
		
			/// <summary>
			/// Wraps an existing Java enum object, and transfer says whether the wrapper takes
			/// ownership of javaReference; it is internal, so outside code gets instances from the
			/// static members and lookups instead.
			/// </summary>
			internal ResourceState(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {}

			/// <summary>
			/// Method ID for getNumber, zero until Number is first read.
			/// </summary>
			static IntPtr id_getNumber;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.containertag.proto']/class[@name='Serving.ResourceState']/method[@name='getNumber' and count(parameter)=0]"
			public unsafe int Number {
				// Binds the getter to the Java method getNumber with signature ()I, meaning no
				// arguments and an int result.
				[global::Android.Runtime.Register ("getNumber", "()I", "GetGetNumberHandler")]
				get {
					// The first read resolves the ID against class_ref; every later read skips the
					// lookup and reuses the stored ID.
					if (id_getNumber == IntPtr.Zero)
						id_getNumber = JNIEnv.GetMethodID (class_ref, "getNumber", "()I");
					// Calls getNumber on this instance's Java object through its Handle and
					// returns the int unchanged.
					return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getNumber);
				}
			}

			/// <summary>
			/// Mirrors the Java int constant LIVE_VALUE as a C# const, so reading it needs no JNI
			/// call; its value 2 is copied into calling code when that code is built, and changing
			/// it here does not update code already built against it.
			/// </summary>
			[global::Android.Runtime.Register ("LIVE_VALUE")]
			public const int LiveValue = (int) 2;

			/// <summary>
			/// Field ID of the Java static field LIVE, shared by the getter and setter and filled
			/// by whichever of them runs first.
			/// </summary>
			static IntPtr LIVE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.proto']/class[@name='Serving.ResourceState']/field[@name='LIVE']"
			[global::Android.Runtime.Register ("LIVE")]
			public static unsafe global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceState Live {
				// Reads the static field from Java on every access rather than caching the object,
				// then wraps the local reference; TransferLocalRef makes GetObject take over that
				// reference so it does not pile up.
				get {
					if (LIVE_jfieldId == IntPtr.Zero)
						LIVE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIVE", "Lcom/google/analytics/containertag/proto/Serving$ResourceState;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LIVE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceState> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Stores the given wrapper's Java object into the Java static field LIVE.
				set {
					if (LIVE_jfieldId == IntPtr.Zero)
						LIVE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIVE", "Lcom/google/analytics/containertag/proto/Serving$ResourceState;");
					// ToLocalJniHandle makes a new local reference for value so SetStaticField can
					// be given a JNI handle.
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, LIVE_jfieldId, local_value);
					// Frees the temporary reference once the write is done; without this each
					// write would leave one more local reference behind.
					JNIEnv.DeleteLocalRef (local_value);
				}
			}

			/// <summary>
			/// Compile-time copy of the Java PREVIEW_VALUE constant, 1; callers can test the int
			/// from Number against it or LiveValue without another JNI call.
			/// </summary>
			[global::Android.Runtime.Register ("PREVIEW_VALUE")]
			public const int PreviewValue = (int) 1;

			/// <summary>
			/// Field ID for PREVIEW, filled on first use by either accessor.
			/// </summary>
			static IntPtr PREVIEW_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.proto']/class[@name='Serving.ResourceState']/field[@name='PREVIEW']"
			[global::Android.Runtime.Register ("PREVIEW")]
			public static unsafe global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceState Preview {
				// Same path as Live: resolve the field ID once, read the static object field, and
				// hand the local reference to GetObject.
				get {
					if (PREVIEW_jfieldId == IntPtr.Zero)
						PREVIEW_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PREVIEW", "Lcom/google/analytics/containertag/proto/Serving$ResourceState;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PREVIEW_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceState> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (PREVIEW_jfieldId == IntPtr.Zero)
						PREVIEW_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PREVIEW", "Lcom/google/analytics/containertag/proto/Serving$ResourceState;");
					// Temporary local reference for the new value, released right after
					// SetStaticField.
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, PREVIEW_jfieldId, local_value);
					JNIEnv.DeleteLocalRef (local_value);
				}
			}

			/// <summary>
			/// Method ID for the static valueOf(int) overload, kept apart from the string
			/// overload's ID because the two JNI signatures differ.
			/// </summary>
			static IntPtr id_valueOf_I;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.containertag.proto']/class[@name='Serving.ResourceState']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("valueOf", "(I)Lcom/google/analytics/containertag/proto/Serving$ResourceState;", "")]
			public static unsafe global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceState ValueOf (int p0)
			{
				// Resolved with GetStaticMethodID because valueOf is static and is called on the
				// class, not on an instance.
				if (id_valueOf_I == IntPtr.Zero)
					id_valueOf_I = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(I)Lcom/google/analytics/containertag/proto/Serving$ResourceState;");
				// Passes p0 as a JNI int argument and wraps the returned reference; which
				// constant, if any, a number maps to is decided by the Java method, so
				// ValueOf(LiveValue) just sends 2 across.
				return global::Java.Lang.Object.GetObject<Com.Google.Analytics.Containertag.Proto.Serving.ResourceState> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Method ID for the valueOf(String) overload, looked up on first call.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.containertag.proto']/class[@name='Serving.ResourceState']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/google/analytics/containertag/proto/Serving$ResourceState;", "")]
			public static unsafe global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceState ValueOf (string p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/google/analytics/containertag/proto/Serving$ResourceState;");
				// Converts the managed string into a new Java string local reference to use as the
				// call argument.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// Wraps the result before the argument is freed; for a Java enum, a name matching
				// none of its constants makes valueOf throw.
				global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceState __ret = global::Java.Lang.Object.GetObject<Com.Google.Analytics.Containertag.Proto.Serving.ResourceState> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				// Releases the argument string's local reference; the returned wrapper holds its
				// own reference, so freeing the argument does not affect it.
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			/// <summary>
			/// Method ID for the static values() method, which returns every constant of the enum.
			/// </summary>
			static IntPtr id_values;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.containertag.proto']/class[@name='Serving.ResourceState']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/google/analytics/containertag/proto/Serving$ResourceState;", "")]
			public static unsafe global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceState[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/google/analytics/containertag/proto/Serving$ResourceState;");
				// GetArray copies the returned Java array into a managed ResourceState array and
				// takes over the array's local reference; Java's values() hands out a new array
				// each call, so changing the result leaves the enum untouched.
				return (Com.Google.Analytics.Containertag.Proto.Serving.ResourceState[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Com.Google.Analytics.Containertag.Proto.Serving.ResourceState));
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.containertag.proto']/class[@name='Serving.ResourceType']"
		[global::Android.Runtime.Register ("com/google/analytics/containertag/proto/Serving$ResourceType", DoNotGenerateAcw=true)]
		public sealed class ResourceType : global::Java.Lang.Enum {
			/// <summary>
			/// Class handle cache for ResourceType, separate from ResourceState's because each
			/// nested type hides the inherited field with its own.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					// Looks up the ResourceType Java class on first use and returns the cached
					// handle afterwards.
					return JNIEnv.FindClass ("com/google/analytics/containertag/proto/Serving$ResourceType", ref java_class_handle);
				}
			}

			/// <summary>
			/// Points the Java.Lang.Object machinery at the ResourceType Java class, matched with
			/// ThresholdType.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ResourceType); }
			}
		
			/// <summary>
			/// Used when a Java ResourceType object comes back into managed code, such as from the
			/// static properties, ValueOf or Values.
			/// </summary>
			internal ResourceType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {}

			/// <summary>
			/// ID of this enum's own getNumber; an ID taken from ResourceState's class could not be
			/// reused here, since JNI method IDs belong to the class they were looked up on.
			/// </summary>
			static IntPtr id_getNumber;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.containertag.proto']/class[@name='Serving.ResourceType']/method[@name='getNumber' and count(parameter)=0]"
			public unsafe int Number {
				[global::Android.Runtime.Register ("getNumber", "()I", "GetGetNumberHandler")]
				get {
					if (id_getNumber == IntPtr.Zero)
						id_getNumber = JNIEnv.GetMethodID (class_ref, "getNumber", "()I");
					// Invokes getNumber on the wrapped Java object; the int can be compared with
					// the constants below, e.g. a result of 4 equals SetCookieValue.
					return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getNumber);
				}
			}

			/// <summary>
			/// The seven *_VALUE constants of this enum hold the numbers 1 to 7, one each, and each
			/// is copied into calling code when that code is built; this one is 6.
			/// </summary>
			[global::Android.Runtime.Register ("CLEAR_CACHE_VALUE")]
			public const int ClearCacheValue = (int) 6;

			/// <summary>
			/// Field ID of the static CLEAR_CACHE field; zero until either accessor first runs.
			/// </summary>
			static IntPtr CLEAR_CACHE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.proto']/class[@name='Serving.ResourceType']/field[@name='CLEAR_CACHE']"
			[global::Android.Runtime.Register ("CLEAR_CACHE")]
			public static unsafe global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceType ClearCache {
				// Each read fetches the field's current object from Java; no managed copy of the
				// constant is kept between reads.
				get {
					if (CLEAR_CACHE_jfieldId == IntPtr.Zero)
						CLEAR_CACHE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CLEAR_CACHE", "Lcom/google/analytics/containertag/proto/Serving$ResourceType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CLEAR_CACHE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (CLEAR_CACHE_jfieldId == IntPtr.Zero)
						CLEAR_CACHE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CLEAR_CACHE", "Lcom/google/analytics/containertag/proto/Serving$ResourceType;");
					// Creates a local reference for the value to write; it is deleted after the
					// write so repeated sets do not build up references.
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, CLEAR_CACHE_jfieldId, local_value);
					JNIEnv.DeleteLocalRef (local_value);
				}
			}

			/// <summary>
			/// Compile-time copy of GET_COOKIE_VALUE, which is 5.
			/// </summary>
			[global::Android.Runtime.Register ("GET_COOKIE_VALUE")]
			public const int GetCookieValue = (int) 5;

			/// <summary>
			/// Field ID for GET_COOKIE, shared by both accessors.
			/// </summary>
			static IntPtr GET_COOKIE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.proto']/class[@name='Serving.ResourceType']/field[@name='GET_COOKIE']"
			[global::Android.Runtime.Register ("GET_COOKIE")]
			public static unsafe global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceType GetCookie {
				get {
					if (GET_COOKIE_jfieldId == IntPtr.Zero)
						GET_COOKIE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GET_COOKIE", "Lcom/google/analytics/containertag/proto/Serving$ResourceType;");
					// Reads the Java object held in GET_COOKIE and passes its local reference to
					// GetObject, which takes ownership of it.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GET_COOKIE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (GET_COOKIE_jfieldId == IntPtr.Zero)
						GET_COOKIE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GET_COOKIE", "Lcom/google/analytics/containertag/proto/Serving$ResourceType;");
					// Converts the wrapper to a fresh local JNI reference for the write, freed
					// right after it.
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, GET_COOKIE_jfieldId, local_value);
					JNIEnv.DeleteLocalRef (local_value);
				}
			}

			/// <summary>
			/// JS_RESOURCE_VALUE holds 1, the lowest of this enum's numbers.
			/// </summary>
			[global::Android.Runtime.Register ("JS_RESOURCE_VALUE")]
			public const int JsResourceValue = (int) 1;

			/// <summary>
			/// Field ID for JS_RESOURCE, zero until first access.
			/// </summary>
			static IntPtr JS_RESOURCE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.proto']/class[@name='Serving.ResourceType']/field[@name='JS_RESOURCE']"
			[global::Android.Runtime.Register ("JS_RESOURCE")]
			public static unsafe global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceType JsResource {
				get {
					if (JS_RESOURCE_jfieldId == IntPtr.Zero)
						JS_RESOURCE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JS_RESOURCE", "Lcom/google/analytics/containertag/proto/Serving$ResourceType;");
					// Fetches the JS_RESOURCE object from Java and wraps it; the local reference
					// passes to the wrapper.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, JS_RESOURCE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (JS_RESOURCE_jfieldId == IntPtr.Zero)
						JS_RESOURCE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JS_RESOURCE", "Lcom/google/analytics/containertag/proto/Serving$ResourceType;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, JS_RESOURCE_jfieldId, local_value);
					JNIEnv.DeleteLocalRef (local_value);
				}
			}

			/// <summary>
			/// Compile-time copy of NS_RESOURCE_VALUE, which is 2.
			/// </summary>
			[global::Android.Runtime.Register ("NS_RESOURCE_VALUE")]
			public const int NsResourceValue = (int) 2;

			static IntPtr NS_RESOURCE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.proto']/class[@name='Serving.ResourceType']/field[@name='NS_RESOURCE']"
			[global::Android.Runtime.Register ("NS_RESOURCE")]
			public static unsafe global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceType NsResource {
				get {
					if (NS_RESOURCE_jfieldId == IntPtr.Zero)
						NS_RESOURCE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NS_RESOURCE", "Lcom/google/analytics/containertag/proto/Serving$ResourceType;");
					// Same read path as the other constants: one field lookup per type, then a
					// fresh read from Java on every access.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NS_RESOURCE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (NS_RESOURCE_jfieldId == IntPtr.Zero)
						NS_RESOURCE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NS_RESOURCE", "Lcom/google/analytics/containertag/proto/Serving$ResourceType;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, NS_RESOURCE_jfieldId, local_value);
					JNIEnv.DeleteLocalRef (local_value);
				}
			}

			/// <summary>
			/// PIXEL_COLLECTION_VALUE holds 3.
			/// </summary>
			[global::Android.Runtime.Register ("PIXEL_COLLECTION_VALUE")]
			public const int PixelCollectionValue = (int) 3;

			static IntPtr PIXEL_COLLECTION_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.proto']/class[@name='Serving.ResourceType']/field[@name='PIXEL_COLLECTION']"
			[global::Android.Runtime.Register ("PIXEL_COLLECTION")]
			public static unsafe global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceType PixelCollection {
				get {
					if (PIXEL_COLLECTION_jfieldId == IntPtr.Zero)
						PIXEL_COLLECTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PIXEL_COLLECTION", "Lcom/google/analytics/containertag/proto/Serving$ResourceType;");
					// Reads PIXEL_COLLECTION from the Java class and hands its local reference to
					// GetObject.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PIXEL_COLLECTION_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (PIXEL_COLLECTION_jfieldId == IntPtr.Zero)
						PIXEL_COLLECTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PIXEL_COLLECTION", "Lcom/google/analytics/containertag/proto/Serving$ResourceType;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, PIXEL_COLLECTION_jfieldId, local_value);
					JNIEnv.DeleteLocalRef (local_value);
				}
			}

			/// <summary>
			/// RAW_PROTO_VALUE holds 7, the highest of this enum's numbers.
			/// </summary>
			[global::Android.Runtime.Register ("RAW_PROTO_VALUE")]
			public const int RawProtoValue = (int) 7;

			static IntPtr RAW_PROTO_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.proto']/class[@name='Serving.ResourceType']/field[@name='RAW_PROTO']"
			[global::Android.Runtime.Register ("RAW_PROTO")]
			public static unsafe global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceType RawProto {
				get {
					if (RAW_PROTO_jfieldId == IntPtr.Zero)
						RAW_PROTO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RAW_PROTO", "Lcom/google/analytics/containertag/proto/Serving$ResourceType;");
					// Reads RAW_PROTO from Java; the wrapper takes over the returned local
					// reference.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, RAW_PROTO_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (RAW_PROTO_jfieldId == IntPtr.Zero)
						RAW_PROTO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RAW_PROTO", "Lcom/google/analytics/containertag/proto/Serving$ResourceType;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, RAW_PROTO_jfieldId, local_value);
					JNIEnv.DeleteLocalRef (local_value);
				}
			}

			/// <summary>
			/// SET_COOKIE_VALUE holds 4.
			/// </summary>
			[global::Android.Runtime.Register ("SET_COOKIE_VALUE")]
			public const int SetCookieValue = (int) 4;

			static IntPtr SET_COOKIE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.containertag.proto']/class[@name='Serving.ResourceType']/field[@name='SET_COOKIE']"
			[global::Android.Runtime.Register ("SET_COOKIE")]
			public static unsafe global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceType SetCookie {
				get {
					if (SET_COOKIE_jfieldId == IntPtr.Zero)
						SET_COOKIE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SET_COOKIE", "Lcom/google/analytics/containertag/proto/Serving$ResourceType;");
					// Fetches SET_COOKIE from Java and wraps it with TransferLocalRef ownership.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SET_COOKIE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (SET_COOKIE_jfieldId == IntPtr.Zero)
						SET_COOKIE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SET_COOKIE", "Lcom/google/analytics/containertag/proto/Serving$ResourceType;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, SET_COOKIE_jfieldId, local_value);
					JNIEnv.DeleteLocalRef (local_value);
				}
			}

			/// <summary>
			/// Method ID for ResourceType's valueOf(int), independent of the same-named field in
			/// ResourceState.
			/// </summary>
			static IntPtr id_valueOf_I;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.containertag.proto']/class[@name='Serving.ResourceType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("valueOf", "(I)Lcom/google/analytics/containertag/proto/Serving$ResourceType;", "")]
			public static unsafe global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceType ValueOf (int p0)
			{
				if (id_valueOf_I == IntPtr.Zero)
					id_valueOf_I = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(I)Lcom/google/analytics/containertag/proto/Serving$ResourceType;");
				// Sends p0 to Java as an int and wraps whatever the Java method returns; for
				// example ValueOf(RawProtoValue) sends 7, and the Java side decides the result.
				return global::Java.Lang.Object.GetObject<Com.Google.Analytics.Containertag.Proto.Serving.ResourceType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Method ID for ResourceType's valueOf(String), filled on first call.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.containertag.proto']/class[@name='Serving.ResourceType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/google/analytics/containertag/proto/Serving$ResourceType;", "")]
			public static unsafe global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceType ValueOf (string p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/google/analytics/containertag/proto/Serving$ResourceType;");
				// Builds a Java string from p0 as a local reference to pass to valueOf.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// The result is wrapped first and the argument string freed afterwards; a name
				// that matches no ResourceType constant makes the Java enum lookup throw.
				global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceType __ret = global::Java.Lang.Object.GetObject<Com.Google.Analytics.Containertag.Proto.Serving.ResourceType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				// Deletes the argument's local reference; the returned wrapper does not depend on
				// it.
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			/// <summary>
			/// Method ID for ResourceType's static values().
			/// </summary>
			static IntPtr id_values;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.containertag.proto']/class[@name='Serving.ResourceType']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/google/analytics/containertag/proto/Serving$ResourceType;", "")]
			public static unsafe global::Com.Google.Analytics.Containertag.Proto.Serving.ResourceType[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/google/analytics/containertag/proto/Serving$ResourceType;");
				// Turns the Java array into a managed ResourceType array and takes ownership of
				// the array's local reference; each call returns a new array.
				return (Com.Google.Analytics.Containertag.Proto.Serving.ResourceType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Com.Google.Analytics.Containertag.Proto.Serving.ResourceType));
			}

		}

		/// <summary>
		/// Wraps an existing Java Serving object; apart from its two nested enum types, this
		/// constructor is the only member Serving has.
		/// </summary>
		internal Serving(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {}
	}
}
