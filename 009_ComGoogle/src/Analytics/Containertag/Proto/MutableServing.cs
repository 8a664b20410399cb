/*
 * Wraps two Java enum types nested in a Java class so C# code can reach their constants, numeric
 * codes and lookup methods through JNI. Each nested wrapper finds its Java class once through
 * class_ref and caches the global class handle in java_class_handle. Field and method IDs are
 * looked up the first time a member needs them and kept in static fields for later calls. Every
 * read turns a JNI local reference into a managed wrapper that takes ownership of it, and every
 * handle the code creates itself is deleted after the JNI call that uses it.
 */
using System;
using Android.Runtime;

namespace Com.Google.Analytics.Containertag.Proto {
	/// <java-name>
	/// com/google/analytics/containertag/proto/MutableServing
	/// </java-name>
	[Register("com/google/analytics/containertag/proto/MutableServing", DoNotGenerateAcw = true)]
	public sealed class MutableServing : global::Java.Lang.Object {
		/// <summary>
		/// Lets the runtime wrap an existing Java object; transfer tells the base class whether the
		/// wrapper takes over javaReference or must add its own reference.
		/// </summary>
		internal MutableServing(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
		}

		/// <summary>
		/// Each constant is reached through a Java static field, and its integer code comes from
		/// the Java getNumber method rather than from the C# constants below.
		/// </summary>
		[Register("com/google/analytics/containertag/proto/MutableServing$ResourceState", DoNotGenerateAcw = true)]
		public sealed class ResourceState : global::Java.Lang.Enum {
			/// <java-name>
			/// LIVE_VALUE
			/// </java-name>
			[Register("LIVE_VALUE")]
			public const int LiveValue = 2;
			/// <java-name>
			/// PREVIEW_VALUE
			/// </java-name>
			[Register("PREVIEW_VALUE")]
			public const int PreviewValue = 1;

			/// <summary>
			/// Cached JNI field ID for the Java LIVE field; IntPtr.Zero means it has not been
			/// looked up yet.
			/// </summary>
			private static IntPtr LIVE_jfieldId;
			private static IntPtr PREVIEW_jfieldId;
			/// <summary>
			/// Filled by JNIEnv.FindClass on the first class_ref access and reused after that, so
			/// the class lookup happens once for this type.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Method IDs, like field IDs, stay valid while the class is loaded, so each is looked
			/// up once and kept for every later call.
			/// </summary>
			private static IntPtr id_getNumber;
			private static IntPtr id_valueOf_I;
			private static IntPtr id_valueOf_Ljava_lang_String_;
			private static IntPtr id_values;

			/// <java-name>
			/// LIVE
			/// </java-name>
			[Register("LIVE")]
			public static ResourceState Live
			{
				get {
					// The ID is resolved on first use, so class_ref and the field lookup run only
					// when the constant is first read or written.
					if (LIVE_jfieldId == IntPtr.Zero) {
						LIVE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "LIVE", "Lcom/google/analytics/containertag/proto/MutableServing$ResourceState;");
					}
					// GetStaticObjectField returns a new local reference to the Java enum object.
					IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, LIVE_jfieldId);
					// TransferLocalRef hands that local reference to the wrapper, which releases
					// it, so the caller has nothing to free; GetObject can return an existing
					// wrapper for the same Java object.
					return global::Java.Lang.Object.GetObject<ResourceState>(handle, JniHandleOwnership.TransferLocalRef);
				}
				// Repeats the same lazy ID lookup as the getter, because either accessor may be
				// the first to run.
				set {
					if (LIVE_jfieldId == IntPtr.Zero) {
						LIVE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "LIVE", "Lcom/google/analytics/containertag/proto/MutableServing$ResourceState;");
					}
					// Converts the managed wrapper into a local reference that SetStaticField can
					// accept; a null value yields a null handle.
					IntPtr nativeValue = JNIEnv.ToLocalJniHandle(value);
					JNIEnv.SetStaticField(class_ref, LIVE_jfieldId, nativeValue);
					// The local reference made above is owned here, not by the wrapper, so it is
					// freed once Java holds the value in its field.
					JNIEnv.DeleteLocalRef(nativeValue);
				}
			}
			/// <java-name>
			/// PREVIEW
			/// </java-name>
			[Register("PREVIEW")]
			public static ResourceState Preview
			{
				get {
					// Same pattern as Live: resolve the PREVIEW field ID once, then read a fresh
					// local reference on every access.
					if (PREVIEW_jfieldId == IntPtr.Zero) {
						PREVIEW_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "PREVIEW", "Lcom/google/analytics/containertag/proto/MutableServing$ResourceState;");
					}
					IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, PREVIEW_jfieldId);
					return global::Java.Lang.Object.GetObject<ResourceState>(handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (PREVIEW_jfieldId == IntPtr.Zero) {
						PREVIEW_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "PREVIEW", "Lcom/google/analytics/containertag/proto/MutableServing$ResourceState;");
					}
					// Creates a temporary local reference that the next two lines store and then
					// free, as in the Live setter.
					IntPtr nativeValue = JNIEnv.ToLocalJniHandle(value);
					JNIEnv.SetStaticField(class_ref, PREVIEW_jfieldId, nativeValue);
					JNIEnv.DeleteLocalRef(nativeValue);
				}
			}

			internal static IntPtr class_ref
			{
				get {
					// Each read passes java_class_handle by reference; when it is already set
					// FindClass returns it directly, otherwise it looks the class up and stores
					// the handle there.
					return JNIEnv.FindClass("com/google/analytics/containertag/proto/MutableServing$ResourceState", ref java_class_handle);
				}
			}

			/// <summary>
			/// Gives the base class this enum's Java class, which it uses to decide how calls on
			/// the wrapped object are dispatched.
			/// </summary>
			protected override IntPtr ThresholdClass
			{
				get {
					return class_ref;
				}
			}

			/// <summary>
			/// The managed type paired with ThresholdClass; both must describe this same enum
			/// wrapper.
			/// </summary>
			protected override Type ThresholdType
			{
				get {
					return typeof(ResourceState);
				}
			}

			/// <summary>
			/// Used by GetObject and GetArray when they wrap Java enum objects; the class offers no
			/// other way to create an instance.
			/// </summary>
			internal ResourceState(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
			}

			/// <java-name>
			/// getNumber
			/// </java-name>
			public int Number
			{
				[Register("getNumber", "()I", "GetGetNumberHandler")]
				get {
					// getNumber is an instance method, so GetMethodID is used and the call below
					// needs the wrapped object's Handle.
					if (id_getNumber == IntPtr.Zero) {
						id_getNumber = JNIEnv.GetMethodID(class_ref, "getNumber", "()I");
					}
					// Reads the code from the Java object on every access; nothing is cached on
					// the managed side.
					return JNIEnv.CallIntMethod(Handle, id_getNumber);
				}
			}

			/// <java-name>
			/// valueOf
			/// </java-name>
			[Register("valueOf", "(I)Lcom/google/analytics/containertag/proto/MutableServing$ResourceState;", "")]
			public static ResourceState ValueOf(int p0) {
				// This overload looks up the valueOf(int) signature, which is distinct from the
				// valueOf(String) one, so each gets its own cached ID.
				if (id_valueOf_I == IntPtr.Zero) {
					id_valueOf_I = JNIEnv.GetStaticMethodID(class_ref, "valueOf", "(I)Lcom/google/analytics/containertag/proto/MutableServing$ResourceState;");
				}
				// JNI takes arguments as a JValue array; here it holds the single int code, for
				// example 2 for LiveValue.
				JValue[] args = new JValue[1];
				args[0] = new JValue(p0);
				// Java returns a local reference, and the wrapper takes ownership of it as in the
				// field getters.
				return global::Java.Lang.Object.GetObject<ResourceState>(JNIEnv.CallStaticObjectMethod(class_ref, id_valueOf_I, args), JniHandleOwnership.TransferLocalRef);
			}

			/// <java-name>
			/// valueOf
			/// </java-name>
			[Register("valueOf", "(Ljava/lang/String;)Lcom/google/analytics/containertag/proto/MutableServing$ResourceState;", "")]
			public static ResourceState ValueOf(string p0) {
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero) {
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "valueOf", "(Ljava/lang/String;)Lcom/google/analytics/containertag/proto/MutableServing$ResourceState;");
				}
				// NewString copies the C# string into a new Java string and returns a local
				// reference that this method owns.
				IntPtr nativeName = JNIEnv.NewString(p0);
				JValue[] args = new JValue[1];
				args[0] = new JValue(nativeName);
				// The result is stored before the cleanup, because the Java string must stay alive
				// for the whole valueOf call.
				ResourceState result = global::Java.Lang.Object.GetObject<ResourceState>(JNIEnv.CallStaticObjectMethod(class_ref, id_valueOf_Ljava_lang_String_, args), JniHandleOwnership.TransferLocalRef);
				// Frees the argument string only; the returned enum object belongs to the wrapper
				// built on the line above.
				JNIEnv.DeleteLocalRef(nativeName);
				return result;
			}

			/// <java-name>
			/// values
			/// </java-name>
			[Register("values", "()[Lcom/google/analytics/containertag/proto/MutableServing$ResourceState;", "")]
			public static ResourceState[] Values() {
				// values is static, so its ID comes from GetStaticMethodID and needs no instance
				// handle.
				if (id_values == IntPtr.Zero) {
					id_values = JNIEnv.GetStaticMethodID(class_ref, "values", "()[Lcom/google/analytics/containertag/proto/MutableServing$ResourceState;");
				}
				// GetArray takes ownership of the returned Java array and builds a managed
				// ResourceState array, wrapping each element.
				return (ResourceState[])JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod(class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof(ResourceState));
			}
		}

		/// <summary>
		/// Follows the same pattern as ResourceState, with seven constants; its cached class handle
		/// and IDs are separate fields of its own.
		/// </summary>
		[Register("com/google/analytics/containertag/proto/MutableServing$ResourceType", DoNotGenerateAcw = true)]
		public sealed class ResourceType : global::Java.Lang.Enum {
			/// <java-name>
			/// CLEAR_CACHE_VALUE
			/// </java-name>
			[Register("CLEAR_CACHE_VALUE")]
			public const int ClearCacheValue = 6;
			/// <java-name>
			/// GET_COOKIE_VALUE
			/// </java-name>
			[Register("GET_COOKIE_VALUE")]
			public const int GetCookieValue = 5;
			/// <java-name>
			/// JS_RESOURCE_VALUE
			/// </java-name>
			[Register("JS_RESOURCE_VALUE")]
			public const int JsResourceValue = 1;
			/// <java-name>
			/// NS_RESOURCE_VALUE
			/// </java-name>
			[Register("NS_RESOURCE_VALUE")]
			public const int NsResourceValue = 2;
			/// <java-name>
			/// PIXEL_COLLECTION_VALUE
			/// </java-name>
			[Register("PIXEL_COLLECTION_VALUE")]
			public const int PixelCollectionValue = 3;
			/// <java-name>
			/// RAW_PROTO_VALUE
			/// </java-name>
			[Register("RAW_PROTO_VALUE")]
			public const int RawProtoValue = 7;
			/// <java-name>
			/// SET_COOKIE_VALUE
			/// </java-name>
			[Register("SET_COOKIE_VALUE")]
			public const int SetCookieValue = 4;

			/// <summary>
			/// One cached field ID per Java constant, each filled only when its own property is
			/// first used.
			/// </summary>
			private static IntPtr CLEAR_CACHE_jfieldId;
			private static IntPtr GET_COOKIE_jfieldId;
			private static IntPtr JS_RESOURCE_jfieldId;
			private static IntPtr NS_RESOURCE_jfieldId;
			private static IntPtr PIXEL_COLLECTION_jfieldId;
			private static IntPtr RAW_PROTO_jfieldId;
			private static IntPtr SET_COOKIE_jfieldId;
			/// <summary>
			/// Belongs to ResourceType alone; ResourceState's handle of the same name is a separate
			/// static field.
			/// </summary>
			internal static IntPtr java_class_handle;
			private static IntPtr id_getNumber;
			private static IntPtr id_valueOf_I;
			private static IntPtr id_valueOf_Ljava_lang_String_;
			private static IntPtr id_values;

			/// <java-name>
			/// CLEAR_CACHE
			/// </java-name>
			[Register("CLEAR_CACHE")]
			public static ResourceType ClearCache
			{
				get {
					// Looks up the CLEAR_CACHE field once; later reads and writes reuse the stored
					// ID.
					if (CLEAR_CACHE_jfieldId == IntPtr.Zero) {
						CLEAR_CACHE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "CLEAR_CACHE", "Lcom/google/analytics/containertag/proto/MutableServing$ResourceType;");
					}
					IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, CLEAR_CACHE_jfieldId);
					return global::Java.Lang.Object.GetObject<ResourceType>(handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (CLEAR_CACHE_jfieldId == IntPtr.Zero) {
						CLEAR_CACHE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "CLEAR_CACHE", "Lcom/google/analytics/containertag/proto/MutableServing$ResourceType;");
					}
					// A temporary local reference for the new value, freed right after
					// SetStaticField.
					IntPtr nativeValue = JNIEnv.ToLocalJniHandle(value);
					JNIEnv.SetStaticField(class_ref, CLEAR_CACHE_jfieldId, nativeValue);
					JNIEnv.DeleteLocalRef(nativeValue);
				}
			}
			/// <java-name>
			/// GET_COOKIE
			/// </java-name>
			[Register("GET_COOKIE")]
			public static ResourceType GetCookie
			{
				get {
					if (GET_COOKIE_jfieldId == IntPtr.Zero) {
						GET_COOKIE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "GET_COOKIE", "Lcom/google/analytics/containertag/proto/MutableServing$ResourceType;");
					}
					IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, GET_COOKIE_jfieldId);
					return global::Java.Lang.Object.GetObject<ResourceType>(handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (GET_COOKIE_jfieldId == IntPtr.Zero) {
						GET_COOKIE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "GET_COOKIE", "Lcom/google/analytics/containertag/proto/MutableServing$ResourceType;");
					}
					IntPtr nativeValue = JNIEnv.ToLocalJniHandle(value);
					JNIEnv.SetStaticField(class_ref, GET_COOKIE_jfieldId, nativeValue);
					JNIEnv.DeleteLocalRef(nativeValue);
				}
			}
			/// <java-name>
			/// JS_RESOURCE
			/// </java-name>
			[Register("JS_RESOURCE")]
			public static ResourceType JsResource
			{
				get {
					// The lookup repeats in each accessor, since either the getter or the setter
					// may run first.
					if (JS_RESOURCE_jfieldId == IntPtr.Zero) {
						JS_RESOURCE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "JS_RESOURCE", "Lcom/google/analytics/containertag/proto/MutableServing$ResourceType;");
					}
					IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, JS_RESOURCE_jfieldId);
					return global::Java.Lang.Object.GetObject<ResourceType>(handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (JS_RESOURCE_jfieldId == IntPtr.Zero) {
						JS_RESOURCE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "JS_RESOURCE", "Lcom/google/analytics/containertag/proto/MutableServing$ResourceType;");
					}
					IntPtr nativeValue = JNIEnv.ToLocalJniHandle(value);
					JNIEnv.SetStaticField(class_ref, JS_RESOURCE_jfieldId, nativeValue);
					JNIEnv.DeleteLocalRef(nativeValue);
				}
			}
			/// <java-name>
			/// NS_RESOURCE
			/// </java-name>
			[Register("NS_RESOURCE")]
			public static ResourceType NsResource
			{
				get {
					if (NS_RESOURCE_jfieldId == IntPtr.Zero) {
						NS_RESOURCE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "NS_RESOURCE", "Lcom/google/analytics/containertag/proto/MutableServing$ResourceType;");
					}
					IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, NS_RESOURCE_jfieldId);
					return global::Java.Lang.Object.GetObject<ResourceType>(handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (NS_RESOURCE_jfieldId == IntPtr.Zero) {
						NS_RESOURCE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "NS_RESOURCE", "Lcom/google/analytics/containertag/proto/MutableServing$ResourceType;");
					}
					IntPtr nativeValue = JNIEnv.ToLocalJniHandle(value);
					JNIEnv.SetStaticField(class_ref, NS_RESOURCE_jfieldId, nativeValue);
					JNIEnv.DeleteLocalRef(nativeValue);
				}
			}
			/// <java-name>
			/// PIXEL_COLLECTION
			/// </java-name>
			[Register("PIXEL_COLLECTION")]
			public static ResourceType PixelCollection
			{
				get {
					// Every property here differs only in the Java field name passed to
					// GetStaticFieldID.
					if (PIXEL_COLLECTION_jfieldId == IntPtr.Zero) {
						PIXEL_COLLECTION_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "PIXEL_COLLECTION", "Lcom/google/analytics/containertag/proto/MutableServing$ResourceType;");
					}
					IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, PIXEL_COLLECTION_jfieldId);
					return global::Java.Lang.Object.GetObject<ResourceType>(handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (PIXEL_COLLECTION_jfieldId == IntPtr.Zero) {
						PIXEL_COLLECTION_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "PIXEL_COLLECTION", "Lcom/google/analytics/containertag/proto/MutableServing$ResourceType;");
					}
					IntPtr nativeValue = JNIEnv.ToLocalJniHandle(value);
					JNIEnv.SetStaticField(class_ref, PIXEL_COLLECTION_jfieldId, nativeValue);
					JNIEnv.DeleteLocalRef(nativeValue);
				}
			}
			/// <java-name>
			/// RAW_PROTO
			/// </java-name>
			[Register("RAW_PROTO")]
			public static ResourceType RawProto
			{
				get {
					if (RAW_PROTO_jfieldId == IntPtr.Zero) {
						RAW_PROTO_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "RAW_PROTO", "Lcom/google/analytics/containertag/proto/MutableServing$ResourceType;");
					}
					IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, RAW_PROTO_jfieldId);
					return global::Java.Lang.Object.GetObject<ResourceType>(handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (RAW_PROTO_jfieldId == IntPtr.Zero) {
						RAW_PROTO_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "RAW_PROTO", "Lcom/google/analytics/containertag/proto/MutableServing$ResourceType;");
					}
					IntPtr nativeValue = JNIEnv.ToLocalJniHandle(value);
					JNIEnv.SetStaticField(class_ref, RAW_PROTO_jfieldId, nativeValue);
					JNIEnv.DeleteLocalRef(nativeValue);
				}
			}
			/// <java-name>
			/// SET_COOKIE
			/// </java-name>
			[Register("SET_COOKIE")]
			public static ResourceType SetCookie
			{
				get {
					if (SET_COOKIE_jfieldId == IntPtr.Zero) {
						SET_COOKIE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "SET_COOKIE", "Lcom/google/analytics/containertag/proto/MutableServing$ResourceType;");
					}
					IntPtr handle = JNIEnv.GetStaticObjectField(class_ref, SET_COOKIE_jfieldId);
					return global::Java.Lang.Object.GetObject<ResourceType>(handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (SET_COOKIE_jfieldId == IntPtr.Zero) {
						SET_COOKIE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "SET_COOKIE", "Lcom/google/analytics/containertag/proto/MutableServing$ResourceType;");
					}
					IntPtr nativeValue = JNIEnv.ToLocalJniHandle(value);
					JNIEnv.SetStaticField(class_ref, SET_COOKIE_jfieldId, nativeValue);
					JNIEnv.DeleteLocalRef(nativeValue);
				}
			}

			internal static IntPtr class_ref
			{
				get {
					// Passes ResourceType's own cache field, so finding this class does not touch
					// ResourceState's handle.
					return JNIEnv.FindClass("com/google/analytics/containertag/proto/MutableServing$ResourceType", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass
			{
				get {
					return class_ref;
				}
			}

			protected override Type ThresholdType
			{
				get {
					return typeof(ResourceType);
				}
			}

			/// <summary>
			/// Reached through GetObject and GetArray when they wrap Java ResourceType objects.
			/// </summary>
			internal ResourceType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
			}

			/// <java-name>
			/// getNumber
			/// </java-name>
			public int Number
			{
				[Register("getNumber", "()I", "GetGetNumberHandler")]
				get {
					if (id_getNumber == IntPtr.Zero) {
						id_getNumber = JNIEnv.GetMethodID(class_ref, "getNumber", "()I");
					}
					// Asks the Java object for its code on every call, for example 3 for the
					// object behind PixelCollection when Java reports it so.
					return JNIEnv.CallIntMethod(Handle, id_getNumber);
				}
			}

			/// <java-name>
			/// valueOf
			/// </java-name>
			[Register("valueOf", "(I)Lcom/google/analytics/containertag/proto/MutableServing$ResourceType;", "")]
			public static ResourceType ValueOf(int p0) {
				if (id_valueOf_I == IntPtr.Zero) {
					id_valueOf_I = JNIEnv.GetStaticMethodID(class_ref, "valueOf", "(I)Lcom/google/analytics/containertag/proto/MutableServing$ResourceType;");
				}
				JValue[] args = new JValue[1];
				args[0] = new JValue(p0);
				// The Java side decides which constant matches the code and what happens when none
				// does; the result is wrapped with ownership transferred.
				return global::Java.Lang.Object.GetObject<ResourceType>(JNIEnv.CallStaticObjectMethod(class_ref, id_valueOf_I, args), JniHandleOwnership.TransferLocalRef);
			}

			/// <java-name>
			/// valueOf
			/// </java-name>
			[Register("valueOf", "(Ljava/lang/String;)Lcom/google/analytics/containertag/proto/MutableServing$ResourceType;", "")]
			public static ResourceType ValueOf(string p0) {
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero) {
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "valueOf", "(Ljava/lang/String;)Lcom/google/analytics/containertag/proto/MutableServing$ResourceType;");
				}
				// The Java copy of the name is a local reference that must outlive the call made
				// two lines below.
				IntPtr nativeName = JNIEnv.NewString(p0);
				JValue[] args = new JValue[1];
				args[0] = new JValue(nativeName);
				ResourceType result = global::Java.Lang.Object.GetObject<ResourceType>(JNIEnv.CallStaticObjectMethod(class_ref, id_valueOf_Ljava_lang_String_, args), JniHandleOwnership.TransferLocalRef);
				// Freed only after the call returns and the result is wrapped.
				JNIEnv.DeleteLocalRef(nativeName);
				return result;
			}

			/// <java-name>
			/// values
			/// </java-name>
			[Register("values", "()[Lcom/google/analytics/containertag/proto/MutableServing$ResourceType;", "")]
			public static ResourceType[] Values() {
				if (id_values == IntPtr.Zero) {
					id_values = JNIEnv.GetStaticMethodID(class_ref, "values", "()[Lcom/google/analytics/containertag/proto/MutableServing$ResourceType;");
				}
				// Converts the returned Java array into a managed ResourceType array, taking over
				// the array's local reference.
				return (ResourceType[])JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod(class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof(ResourceType));
			}
		}
	}
}
