/*
 * Exposes the static fields, static methods and three instance methods of the Java class
 * com/galmeria/GalmeriaManager to C#, routing every field and method access through JNI calls made
 * on one class reference. Each member looks up its Java field or method ID the first time it runs,
 * stores that ID in a static IntPtr and reuses it afterwards; class_ref does the same for the Java
 * class itself. Values are converted at the boundary: Java strings become .NET strings, Java
 * objects become wrapper objects, and .NET strings passed in become Java local references that are
 * deleted once the call returns. The three virtual setters come with connector delegates, so Java
 * can call back into a managed subclass override. The constructors either build a plain Java
 * instance or build the Java counterpart of a managed subclass.
 */
using System;
using System.Text;
using Android.Runtime;
using Android.Content;
using Android.OS;

namespace Com.Galmeria
{
    /// <summary>
    /// Managed view of the Java class com/galmeria/GalmeriaManager. Almost every member is static and
    /// forwards straight to the Java class through JNI, so managed code keeps no state of its own.
    /// The only state kept here is cached class, field and method IDs. DoNotGenerateAcw is set
    /// because the Java class already exists. Only managed subclasses get Java callable wrappers of
    /// their own.
    /// </summary>
    [global::Android.Runtime.Register ("com/galmeria/GalmeriaManager", DoNotGenerateAcw=true)]
    public class GalmeriaManager : global::Java.Lang.Object {

        // Metadata.xml XPath class reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']"
        [Register ("INBOX_STATUS")]
        public const string InboxStatus = (string) "GALMERIA_INBOX_STATUS";

        /// <summary>
        /// Each const here is a copy of a Java constant and is compiled into every C# caller.
        /// Nothing reads the Java field at run time, so the two stay equal only if both are edited
        /// together. Compare against this constant rather than retyping its text: the value ends in
        /// UPDATE, while the name ends in UPDATED.
        /// </summary>
        [Register ("INBOX_UPDATED")]
        public const string InboxUpdated = (string) "GALMERIA_INBOX_UPDATE";

        /// <summary>
        /// LayoutCustomPrefix, LayoutDefaultPrefix and LayoutPrefix are const strings, so they can
        /// be used in switch labels and attribute arguments. A property read through JNI could not
        /// be used there.
        /// </summary>
        [Register ("LAYOUT_CUSTOM_PREFIX")]
        public const string LayoutCustomPrefix = (string) "custom";

        /// <summary>
        /// If one of these values changes in the Java library, nothing changes here until this file
        /// is edited and every C# caller is rebuilt, because const values are copied into callers
        /// at compile time.
        /// </summary>
        [Register ("LAYOUT_DEFAULT_PREFIX")]
        public const string LayoutDefaultPrefix = (string) "default";

        [Register ("LAYOUT_PREFIX")]
        public const string LayoutPrefix = (string) "galmeria";

        /// <summary>
        /// The value of RegisteredOnGalmeria is identical to its Java field name. InboxStatus and
        /// InboxUpdated differ here: their values carry an extra prefix that their names do not.
        /// </summary>
        [Register ("REGISTERED_ON_GALMERIA")]
        public const string RegisteredOnGalmeria = (string) "REGISTERED_ON_GALMERIA";

        /// <summary>
        /// Version is text and VersionCode is a number. Neither is computed from the other in this
        /// code, so each must be updated on its own.
        /// </summary>
        [Register ("VERSION")]
        public const string Version = (string) "2.0";

        [Register ("VERSION_CODE")]
        public const int VersionCode = (int) 23;
        /// <summary>
        /// Cached JNI field ID for activityCounter, shared by the getter and the setter below.
        /// IntPtr.Zero means the ID has not been looked up yet.
        /// </summary>
        static IntPtr activityCounter_jfieldId;

        /// <summary>
        /// Protected, so only subclasses can read or write this Java static int. No managed copy
        /// exists: each get returns whatever Java last stored, and each set is visible to Java at
        /// once.
        /// </summary>
        [Register ("activityCounter")]
        protected static unsafe int ActivityCounter {
            get {
                // Both accessors repeat the lookup because either one may run first. If two
                // threads make the first call at the same time, the lookup only happens twice for
                // the same class and field.
                if (activityCounter_jfieldId == IntPtr.Zero)
                    activityCounter_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "activityCounter", "I");
                // "I" is the JNI code for Java int. It must agree both with GetStaticIntField and
                // with the field's declared type in Java.
                return JNIEnv.GetStaticIntField (class_ref, activityCounter_jfieldId);
            }
            set {
                if (activityCounter_jfieldId == IntPtr.Zero)
                    activityCounter_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "activityCounter", "I");
                // SetStaticField chooses its JNI overload from the C# type of value. Because value
                // is an int here, the call matches the "I" signature used in the lookup.
                JNIEnv.SetStaticField (class_ref, activityCounter_jfieldId, value);
            }
        }

        /// <summary>
        /// Cached field ID for galmeriaConfiguration. Unlike the primitive fields, reading this one
        /// yields a Java object reference that has to be handed over to a managed wrapper.
        /// </summary>
        static IntPtr galmeriaConfiguration_jfieldId;

        /// <summary>
        /// "Lcom/galmeria/Configuration;" must name the exact Java type of the field. A mismatch
        /// makes the field lookup fail.
        /// </summary>
        [Register ("galmeriaConfiguration")]
        public static unsafe Com.Galmeria.Configuration GalmeriaConfiguration {
            get {
                if (galmeriaConfiguration_jfieldId == IntPtr.Zero)
                    galmeriaConfiguration_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "galmeriaConfiguration", "Lcom/galmeria/Configuration;");
                // GetStaticObjectField returns a new JNI local reference, or zero when the Java
                // field holds null.
                var __ret = JNIEnv.GetStaticObjectField (class_ref, galmeriaConfiguration_jfieldId);
                // TransferLocalRef gives that local reference to GetObject, which takes it over,
                // so the getter does not delete it itself. A zero handle comes back as null. The
                // returned wrapper refers to the same Java object the field holds, not to a copy.
                return global::Java.Lang.Object.GetObject<Com.Galmeria.Configuration> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (galmeriaConfiguration_jfieldId == IntPtr.Zero)
                    galmeriaConfiguration_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "galmeriaConfiguration", "Lcom/galmeria/Configuration;");
                // ToLocalJniHandle makes a fresh local reference to the wrapper's Java object.
                // Passing null yields zero, which stores null in the Java field and so empties it.
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                JNIEnv.SetStaticField (class_ref, galmeriaConfiguration_jfieldId, native_value);
                // After the set, the Java static field holds its own reference, so this local one
                // is deleted at once. Otherwise it would stay alive until the current JNI frame
                // ends, and repeated sets could fill the local reference table.
                JNIEnv.DeleteLocalRef (native_value);
            }
        }

        /// <summary>
        /// Cached field ID for isAirVersion. "Z" below is the JNI code for Java boolean.
        /// </summary>
        static IntPtr isAirVersion_jfieldId;

        [Register ("isAirVersion")]
        public static unsafe bool IsAirVersion {
            get {
                if (isAirVersion_jfieldId == IntPtr.Zero)
                    isAirVersion_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "isAirVersion", "Z");
                return JNIEnv.GetStaticBooleanField (class_ref, isAirVersion_jfieldId);
            }
            set {
                if (isAirVersion_jfieldId == IntPtr.Zero)
                    isAirVersion_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "isAirVersion", "Z");
                // Writing true or false changes the Java static itself, so Java code reading
                // isAirVersion sees the new value on its next read.
                JNIEnv.SetStaticField (class_ref, isAirVersion_jfieldId, value);
            }
        }

        /// <summary>
        /// Cached field ID for mContext. Among the members shown, only MContext reads this field
        /// directly. The Context property calls the Java method getContext instead, and GetmContext
        /// calls getmContext.
        /// </summary>
        static IntPtr mContext_jfieldId;

        [Register ("mContext")]
        public static unsafe global::Android.Content.Context MContext {
            get {
                if (mContext_jfieldId == IntPtr.Zero)
                    mContext_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mContext", "Landroid/content/Context;");
                var __ret = JNIEnv.GetStaticObjectField (class_ref, mContext_jfieldId);
                // The result wraps the Java Context already stored in the field. No new Android
                // Context is created.
                return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (mContext_jfieldId == IntPtr.Zero)
                    mContext_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mContext", "Landroid/content/Context;");
                // As in the GalmeriaConfiguration setter, a temporary local reference carries the
                // value into the field. It is released right after the store, because the Java
                // static now holds the object.
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                JNIEnv.SetStaticField (class_ref, mContext_jfieldId, native_value);
                JNIEnv.DeleteLocalRef (native_value);
            }
        }

        /// <summary>
        /// Cached field ID for mOldTimeInAppT0. Its partner mOldTimeInAppT1 keeps a separate ID,
        /// because each JNI field ID belongs to one field.
        /// </summary>
        static IntPtr mOldTimeInAppT0_jfieldId;

        [Register ("mOldTimeInAppT0")]
        public static unsafe long MOldTimeInAppT0 {
            get {
                if (mOldTimeInAppT0_jfieldId == IntPtr.Zero)
                    mOldTimeInAppT0_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mOldTimeInAppT0", "J");
                // "J" is the JNI code for Java long, so the 64-bit value passes through without
                // narrowing.
                return JNIEnv.GetStaticLongField (class_ref, mOldTimeInAppT0_jfieldId);
            }
            set {
                if (mOldTimeInAppT0_jfieldId == IntPtr.Zero)
                    mOldTimeInAppT0_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mOldTimeInAppT0", "J");
                // The long is written straight into the Java static. No range check or conversion
                // happens on this side.
                JNIEnv.SetStaticField (class_ref, mOldTimeInAppT0_jfieldId, value);
            }
        }

        /// <summary>
        /// Separate cache for mOldTimeInAppT1. Reading or writing MOldTimeInAppT0 never fills it.
        /// </summary>
        static IntPtr mOldTimeInAppT1_jfieldId;

        [Register ("mOldTimeInAppT1")]
        public static unsafe long MOldTimeInAppT1 {
            get {
                if (mOldTimeInAppT1_jfieldId == IntPtr.Zero)
                    mOldTimeInAppT1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mOldTimeInAppT1", "J");
                return JNIEnv.GetStaticLongField (class_ref, mOldTimeInAppT1_jfieldId);
            }
            set {
                if (mOldTimeInAppT1_jfieldId == IntPtr.Zero)
                    mOldTimeInAppT1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mOldTimeInAppT1", "J");
                JNIEnv.SetStaticField (class_ref, mOldTimeInAppT1_jfieldId, value);
            }
        }

        /// <summary>
        /// Holds the JNI reference to the Java class once FindClass has resolved it. It stays zero
        /// until class_ref is first read. It is internal, so other types in this assembly can use
        /// it.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// Every member resolves the Java class through this property. The first read finds the
        /// class by name and stores a reference in java_class_handle; later reads return the stored
        /// handle without searching again.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/galmeria/GalmeriaManager", ref java_class_handle);
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType mark where the managed and Java type hierarchies meet
        /// for this wrapper. The virtual setters compare GetType() with ThresholdType to tell
        /// whether a managed subclass is making the call.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            // Returns exactly GalmeriaManager, so any managed subclass compares unequal and takes
            // the nonvirtual call path in the setters below.
            get { return typeof (GalmeriaManager); }
        }

        /// <summary>
        /// Used when a Java object already exists and only needs a managed wrapper, for example
        /// when GetObject wraps native__this in the callbacks below. transfer says whether this
        /// wrapper now owns the reference.
        /// </summary>
        protected GalmeriaManager (IntPtr javaReference, JniHandleOwnership transfer)
            : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Cached ID of the Java no-argument constructor. It is used only when the object being
        /// built is exactly GalmeriaManager.
        /// </summary>
        static IntPtr id_ctor;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/constructor[@name='GalmeriaManager' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe GalmeriaManager () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means the Java side already exists, for instance when Java itself
            // constructed the object. Building another Java instance then would leave two Java
            // objects for one managed one.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // A managed subclass needs its own Java class so that Java calls reach its
                // overrides. StartCreateInstance with GetType() therefore creates an instance of
                // that class rather than of the plain Java GalmeriaManager.
                if (GetType () != typeof (GalmeriaManager)) {
                    SetHandle (
                        global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
                        JniHandleOwnership.TransferLocalRef);
                    // FinishCreateInstance runs the Java "()V" constructor on the object allocated
                    // above. The handle is set first, so a callback into managed code during
                    // construction already finds this wrapper.
                    global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }

                // For the exact type, the constructor ID is looked up on class_ref once and reused
                // by every later new GalmeriaManager().
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                // TransferLocalRef lets the wrapper take over the new object's local reference and
                // turn it into the reference it keeps.
                SetHandle (
                    global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
                    JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
            } finally {
            }
        }

        /// <summary>
        /// Cached method ID for the static Java method getAppClientVersion. The property has no
        /// setter, so the value can only change through Java code.
        /// </summary>
        static IntPtr id_getAppClientVersion;
        public static unsafe string AppClientVersion {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getAppClientVersion' and count(parameter)=0]"
            [Register ("getAppClientVersion", "()Ljava/lang/String;", "GetGetAppClientVersionHandler")]
            get {
                if (id_getAppClientVersion == IntPtr.Zero)
                    id_getAppClientVersion = JNIEnv.GetStaticMethodID (class_ref, "getAppClientVersion", "()Ljava/lang/String;");
                try {
                    // CallStaticObjectMethod returns a local reference to a java.lang.String.
                    // Because of TransferLocalRef, GetString copies its characters into a .NET
                    // string and releases that reference. A null Java result gives null.
                    return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getAppClientVersion), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// AppId and AppId_V3 call two distinct Java methods and keep separate cached IDs. Both
        /// return a boxed Java Long, not a C# long.
        /// </summary>
        static IntPtr id_getAppId;
        public static unsafe Java.Lang.Long AppId {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getAppId' and count(parameter)=0]"
            [Register ("getAppId", "()Ljava/lang/Long;", "GetGetAppIdHandler")]
            get {
                if (id_getAppId == IntPtr.Zero)
                    id_getAppId = JNIEnv.GetStaticMethodID (class_ref, "getAppId", "()Ljava/lang/Long;");
                try {
                    // The result is wrapped as Java.Lang.Long and is null when Java returns null,
                    // so check for null before reading the number. Example: a Java result of 42
                    // arrives as a wrapper whose LongValue() returns 42.
                    return global::Java.Lang.Object.GetObject<Java.Lang.Long> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getAppId), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getAppId_V3;
        public static unsafe Java.Lang.Long AppId_V3 {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getAppId_V3' and count(parameter)=0]"
            [Register ("getAppId_V3", "()Ljava/lang/Long;", "GetGetAppId_V3Handler")]
            get {
                if (id_getAppId_V3 == IntPtr.Zero)
                    id_getAppId_V3 = JNIEnv.GetStaticMethodID (class_ref, "getAppId_V3", "()Ljava/lang/Long;");
                try {
                    // Converted exactly like AppId. Nothing in this wrapper relates the two
                    // results, so which one a caller needs depends on the Java side.
                    return global::Java.Lang.Object.GetObject<Java.Lang.Long> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getAppId_V3), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getAppInboxMessageTimeout;
        /// <summary>
        /// Declared long rather than Java.Lang.Long, so there is no boxing and no null case here.
        /// </summary>
        public static unsafe long AppInboxMessageTimeout {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getAppInboxMessageTimeout' and count(parameter)=0]"
            [Register ("getAppInboxMessageTimeout", "()J", "GetGetAppInboxMessageTimeoutHandler")]
            get {
                if (id_getAppInboxMessageTimeout == IntPtr.Zero)
                    id_getAppInboxMessageTimeout = JNIEnv.GetStaticMethodID (class_ref, "getAppInboxMessageTimeout", "()J");
                try {
                    // "()J" returns a Java long directly. Each read calls Java again, because the
                    // property caches only the method ID, never the value.
                    return JNIEnv.CallStaticLongMethod (class_ref, id_getAppInboxMessageTimeout);
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached ID for getAppName. Like the other string getters here, the property is read-only
        /// and holds no value between reads.
        /// </summary>
        static IntPtr id_getAppName;
        public static unsafe string AppName {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getAppName' and count(parameter)=0]"
            [Register ("getAppName", "()Ljava/lang/String;", "GetGetAppNameHandler")]
            get {
                if (id_getAppName == IntPtr.Zero)
                    id_getAppName = JNIEnv.GetStaticMethodID (class_ref, "getAppName", "()Ljava/lang/String;");
                try {
                    // Returns a fresh .NET string on every read. Two reads give equal text only if
                    // Java returns equal text both times.
                    return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getAppName), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached ID for getAppSDKId. This is a separate Java method from getAppId, and its result
        /// here is a string, not a Long.
        /// </summary>
        static IntPtr id_getAppSDKId;
        public static unsafe string AppSDKId {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getAppSDKId' and count(parameter)=0]"
            [Register ("getAppSDKId", "()Ljava/lang/String;", "GetGetAppSDKIdHandler")]
            get {
                if (id_getAppSDKId == IntPtr.Zero)
                    id_getAppSDKId = JNIEnv.GetStaticMethodID (class_ref, "getAppSDKId", "()Ljava/lang/String;");
                try {
                    return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getAppSDKId), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached ID for getAppUDIDHashed.
        /// </summary>
        static IntPtr id_getAppUDIDHashed;
        public static unsafe string AppUDIDHashed {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getAppUDIDHashed' and count(parameter)=0]"
            [Register ("getAppUDIDHashed", "()Ljava/lang/String;", "GetGetAppUDIDHashedHandler")]
            get {
                if (id_getAppUDIDHashed == IntPtr.Zero)
                    id_getAppUDIDHashed = JNIEnv.GetStaticMethodID (class_ref, "getAppUDIDHashed", "()Ljava/lang/String;");
                try {
                    // The text is returned exactly as Java produced it. No hashing or formatting
                    // happens in this wrapper.
                    return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getAppUDIDHashed), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached ID for getAppVersion. This value comes from Java at run time, unlike the Version
        /// const above, which is fixed at compile time.
        /// </summary>
        static IntPtr id_getAppVersion;
        public static unsafe string AppVersion {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getAppVersion' and count(parameter)=0]"
            [Register ("getAppVersion", "()Ljava/lang/String;", "GetGetAppVersionHandler")]
            get {
                if (id_getAppVersion == IntPtr.Zero)
                    id_getAppVersion = JNIEnv.GetStaticMethodID (class_ref, "getAppVersion", "()Ljava/lang/String;");
                try {
                    return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getAppVersion), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getConnectionTimeout;
        /// <summary>
        /// ConnectionTimeout is a Java int returned as is. Whatever unit the Java method uses,
        /// nothing here converts it.
        /// </summary>
        public static unsafe int ConnectionTimeout {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getConnectionTimeout' and count(parameter)=0]"
            [Register ("getConnectionTimeout", "()I", "GetGetConnectionTimeoutHandler")]
            get {
                if (id_getConnectionTimeout == IntPtr.Zero)
                    id_getConnectionTimeout = JNIEnv.GetStaticMethodID (class_ref, "getConnectionTimeout", "()I");
                try {
                    return JNIEnv.CallStaticIntMethod (class_ref, id_getConnectionTimeout);
                } finally {
                }
            }
        }

        static IntPtr id_getContext;
        /// <summary>
        /// Calls the Java method getContext. MContext reads the mContext field and GetmContext
        /// calls getmContext; these go through different Java members, and nothing here checks them
        /// against each other.
        /// </summary>
        public static unsafe global::Android.Content.Context Context {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getContext' and count(parameter)=0]"
            [Register ("getContext", "()Landroid/content/Context;", "GetGetContextHandler")]
            get {
                if (id_getContext == IntPtr.Zero)
                    id_getContext = JNIEnv.GetStaticMethodID (class_ref, "getContext", "()Landroid/content/Context;");
                try {
                    // GetObject wraps the returned local reference as an Android Context, or
                    // returns null when Java returns null.
                    return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getContext), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getCoppaShown;
        /// <summary>
        /// CoppaShown is read as a plain int. The meaning of each value is set by Java and is not
        /// checked here.
        /// </summary>
        public static unsafe int CoppaShown {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getCoppaShown' and count(parameter)=0]"
            [Register ("getCoppaShown", "()I", "GetGetCoppaShownHandler")]
            get {
                if (id_getCoppaShown == IntPtr.Zero)
                    id_getCoppaShown = JNIEnv.GetStaticMethodID (class_ref, "getCoppaShown", "()I");
                try {
                    return JNIEnv.CallStaticIntMethod (class_ref, id_getCoppaShown);
                } finally {
                }
            }
        }

        static IntPtr id_getDeviceID;
        /// <summary>
        /// Cached ID for getDeviceID. Like the other string properties, this is read-only and
        /// returns null if Java returns null.
        /// </summary>
        public static unsafe string DeviceID {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getDeviceID' and count(parameter)=0]"
            [Register ("getDeviceID", "()Ljava/lang/String;", "GetGetDeviceIDHandler")]
            get {
                if (id_getDeviceID == IntPtr.Zero)
                    id_getDeviceID = JNIEnv.GetStaticMethodID (class_ref, "getDeviceID", "()Ljava/lang/String;");
                try {
                    return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDeviceID), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getFeedbackUrl;
        /// <summary>
        /// The URL is returned as plain text. It is not parsed or validated as a URI on this side.
        /// </summary>
        public static unsafe string FeedbackUrl {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getFeedbackUrl' and count(parameter)=0]"
            [Register ("getFeedbackUrl", "()Ljava/lang/String;", "GetGetFeedbackUrlHandler")]
            get {
                if (id_getFeedbackUrl == IntPtr.Zero)
                    id_getFeedbackUrl = JNIEnv.GetStaticMethodID (class_ref, "getFeedbackUrl", "()Ljava/lang/String;");
                try {
                    return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getFeedbackUrl), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// The getter and setter call two different Java methods, getIdFromPayload and
        /// setIdFromPayload, so each keeps its own ID. A value set here reads back only as far as
        /// that Java pair stores and returns it.
        /// </summary>
        static IntPtr id_getIdFromPayload;
        static IntPtr id_setIdFromPayload_J;
        public static unsafe long IdFromPayload {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getIdFromPayload' and count(parameter)=0]"
            [Register ("getIdFromPayload", "()J", "GetGetIdFromPayloadHandler")]
            get {
                if (id_getIdFromPayload == IntPtr.Zero)
                    id_getIdFromPayload = JNIEnv.GetStaticMethodID (class_ref, "getIdFromPayload", "()J");
                try {
                    return JNIEnv.CallStaticLongMethod (class_ref, id_getIdFromPayload);
                } finally {
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='setIdFromPayload' and count(parameter)=1 and parameter[1][@type='long']]"
            [Register ("setIdFromPayload", "(J)V", "GetSetIdFromPayload_JHandler")]
            set {
                if (id_setIdFromPayload_J == IntPtr.Zero)
                    id_setIdFromPayload_J = JNIEnv.GetStaticMethodID (class_ref, "setIdFromPayload", "(J)V");
                try {
                    // new JValue(value) passes the long directly as the single argument of "(J)V".
                    // No local reference is created, so nothing needs freeing.
                    JNIEnv.CallStaticVoidMethod (class_ref, id_setIdFromPayload_J, new JValue (value));
                } finally {
                }
            }
        }

        static IntPtr id_getInboxListItemView;
        /// <summary>
        /// InboxListItemView is returned as a Java int with no conversion.
        /// </summary>
        public static unsafe int InboxListItemView {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getInboxListItemView' and count(parameter)=0]"
            [Register ("getInboxListItemView", "()I", "GetGetInboxListItemViewHandler")]
            get {
                if (id_getInboxListItemView == IntPtr.Zero)
                    id_getInboxListItemView = JNIEnv.GetStaticMethodID (class_ref, "getInboxListItemView", "()I");
                try {
                    return JNIEnv.CallStaticIntMethod (class_ref, id_getInboxListItemView);
                } finally {
                }
            }
        }

        static IntPtr id_getInboxTitle;
        /// <summary>
        /// InboxTitle and InboxTitle_V3 call separate Java methods and keep separate cached IDs.
        /// Their results can differ.
        /// </summary>
        public static unsafe string InboxTitle {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getInboxTitle' and count(parameter)=0]"
            [Register ("getInboxTitle", "()Ljava/lang/String;", "GetGetInboxTitleHandler")]
            get {
                if (id_getInboxTitle == IntPtr.Zero)
                    id_getInboxTitle = JNIEnv.GetStaticMethodID (class_ref, "getInboxTitle", "()Ljava/lang/String;");
                try {
                    return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInboxTitle), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getInboxTitle_V3;
        public static unsafe string InboxTitle_V3 {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getInboxTitle_V3' and count(parameter)=0]"
            [Register ("getInboxTitle_V3", "()Ljava/lang/String;", "GetGetInboxTitle_V3Handler")]
            get {
                if (id_getInboxTitle_V3 == IntPtr.Zero)
                    id_getInboxTitle_V3 = JNIEnv.GetStaticMethodID (class_ref, "getInboxTitle_V3", "()Ljava/lang/String;");
                try {
                    // Same conversion as InboxTitle. A null Java string arrives as null.
                    return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInboxTitle_V3), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_isDebug;
        /// <summary>
        /// Reads through the Java method isDebug. SetDebug further down writes through setDebug and
        /// also returns a bool of its own.
        /// </summary>
        public static unsafe bool IsDebug {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='isDebug' and count(parameter)=0]"
            [Register ("isDebug", "()Z", "GetIsDebugHandler")]
            get {
                if (id_isDebug == IntPtr.Zero)
                    id_isDebug = JNIEnv.GetStaticMethodID (class_ref, "isDebug", "()Z");
                try {
                    // "()Z" gives a Java boolean, which arrives here as a C# bool.
                    return JNIEnv.CallStaticBooleanMethod (class_ref, id_isDebug);
                } finally {
                }
            }
        }

        static IntPtr id_isFeedbackEnabled;
        /// <summary>
        /// IsFeedbackEnabled and IsFeedbackEnabled_V3 are independent Java calls. This code never
        /// combines or compares their results.
        /// </summary>
        public static unsafe bool IsFeedbackEnabled {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='isFeedbackEnabled' and count(parameter)=0]"
            [Register ("isFeedbackEnabled", "()Z", "GetIsFeedbackEnabledHandler")]
            get {
                if (id_isFeedbackEnabled == IntPtr.Zero)
                    id_isFeedbackEnabled = JNIEnv.GetStaticMethodID (class_ref, "isFeedbackEnabled", "()Z");
                try {
                    return JNIEnv.CallStaticBooleanMethod (class_ref, id_isFeedbackEnabled);
                } finally {
                }
            }
        }

        static IntPtr id_isFeedbackEnabled_V3;
        public static unsafe bool IsFeedbackEnabled_V3 {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='isFeedbackEnabled_V3' and count(parameter)=0]"
            [Register ("isFeedbackEnabled_V3", "()Z", "GetIsFeedbackEnabled_V3Handler")]
            get {
                if (id_isFeedbackEnabled_V3 == IntPtr.Zero)
                    id_isFeedbackEnabled_V3 = JNIEnv.GetStaticMethodID (class_ref, "isFeedbackEnabled_V3", "()Z");
                try {
                    return JNIEnv.CallStaticBooleanMethod (class_ref, id_isFeedbackEnabled_V3);
                } finally {
                }
            }
        }

        static IntPtr id_isMoreAppsEnabled;
        /// <summary>
        /// IsMoreAppsEnabled and its _V3 form likewise call two separate Java methods.
        /// </summary>
        public static unsafe bool IsMoreAppsEnabled {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='isMoreAppsEnabled' and count(parameter)=0]"
            [Register ("isMoreAppsEnabled", "()Z", "GetIsMoreAppsEnabledHandler")]
            get {
                if (id_isMoreAppsEnabled == IntPtr.Zero)
                    id_isMoreAppsEnabled = JNIEnv.GetStaticMethodID (class_ref, "isMoreAppsEnabled", "()Z");
                try {
                    return JNIEnv.CallStaticBooleanMethod (class_ref, id_isMoreAppsEnabled);
                } finally {
                }
            }
        }

        static IntPtr id_isMoreAppsEnabled_V3;
        public static unsafe bool IsMoreAppsEnabled_V3 {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='isMoreAppsEnabled_V3' and count(parameter)=0]"
            [Register ("isMoreAppsEnabled_V3", "()Z", "GetIsMoreAppsEnabled_V3Handler")]
            get {
                if (id_isMoreAppsEnabled_V3 == IntPtr.Zero)
                    id_isMoreAppsEnabled_V3 = JNIEnv.GetStaticMethodID (class_ref, "isMoreAppsEnabled_V3", "()Z");
                try {
                    return JNIEnv.CallStaticBooleanMethod (class_ref, id_isMoreAppsEnabled_V3);
                } finally {
                }
            }
        }

        static IntPtr id_isPushEnabled;
        /// <summary>
        /// This static getter has no _V3 suffix. SetPushEnabled_V3 below is an instance method, so
        /// reading and writing this setting go through differently named Java members.
        /// </summary>
        public static unsafe bool IsPushEnabled {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='isPushEnabled' and count(parameter)=0]"
            [Register ("isPushEnabled", "()Z", "GetIsPushEnabledHandler")]
            get {
                if (id_isPushEnabled == IntPtr.Zero)
                    id_isPushEnabled = JNIEnv.GetStaticMethodID (class_ref, "isPushEnabled", "()Z");
                try {
                    return JNIEnv.CallStaticBooleanMethod (class_ref, id_isPushEnabled);
                } finally {
                }
            }
        }

        static IntPtr id_isSoundEnabled;
        /// <summary>
        /// Pairs by name with the instance method SetSoundEnabled_V3, but the two are separate Java
        /// methods and nothing here links them.
        /// </summary>
        public static unsafe bool IsSoundEnabled {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='isSoundEnabled' and count(parameter)=0]"
            [Register ("isSoundEnabled", "()Z", "GetIsSoundEnabledHandler")]
            get {
                if (id_isSoundEnabled == IntPtr.Zero)
                    id_isSoundEnabled = JNIEnv.GetStaticMethodID (class_ref, "isSoundEnabled", "()Z");
                try {
                    return JNIEnv.CallStaticBooleanMethod (class_ref, id_isSoundEnabled);
                } finally {
                }
            }
        }

        static IntPtr id_isVibrateEnabled;
        /// <summary>
        /// Pairs by name with the instance method SetVibrateEnabled_V3. As with sound, the getter
        /// is static and the setter needs an instance.
        /// </summary>
        public static unsafe bool IsVibrateEnabled {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='isVibrateEnabled' and count(parameter)=0]"
            [Register ("isVibrateEnabled", "()Z", "GetIsVibrateEnabledHandler")]
            get {
                if (id_isVibrateEnabled == IntPtr.Zero)
                    id_isVibrateEnabled = JNIEnv.GetStaticMethodID (class_ref, "isVibrateEnabled", "()Z");
                try {
                    return JNIEnv.CallStaticBooleanMethod (class_ref, id_isVibrateEnabled);
                } finally {
                }
            }
        }

        static IntPtr id_getLastMessageID_V3;
        /// <summary>
        /// Only a _V3 form of this getter exists in this wrapper. It is returned as a string, not
        /// as a number.
        /// </summary>
        public static unsafe string LastMessageID_V3 {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getLastMessageID_V3' and count(parameter)=0]"
            [Register ("getLastMessageID_V3", "()Ljava/lang/String;", "GetGetLastMessageID_V3Handler")]
            get {
                if (id_getLastMessageID_V3 == IntPtr.Zero)
                    id_getLastMessageID_V3 = JNIEnv.GetStaticMethodID (class_ref, "getLastMessageID_V3", "()Ljava/lang/String;");
                try {
                    return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getLastMessageID_V3), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getLayoutIds;
        /// <summary>
        /// The name is plural, but the "()Z" signature makes this a single boolean, not a
        /// collection of IDs.
        /// </summary>
        public static unsafe bool LayoutIds {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getLayoutIds' and count(parameter)=0]"
            [Register ("getLayoutIds", "()Z", "GetGetLayoutIdsHandler")]
            get {
                if (id_getLayoutIds == IntPtr.Zero)
                    id_getLayoutIds = JNIEnv.GetStaticMethodID (class_ref, "getLayoutIds", "()Z");
                try {
                    return JNIEnv.CallStaticBooleanMethod (class_ref, id_getLayoutIds);
                } finally {
                }
            }
        }

        static IntPtr id_getMessageLoadTries;
        /// <summary>
        /// MessageLoadTries and MessageLoadWait are plain Java ints, and each is read from Java on
        /// every access.
        /// </summary>
        public static unsafe int MessageLoadTries {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getMessageLoadTries' and count(parameter)=0]"
            [Register ("getMessageLoadTries", "()I", "GetGetMessageLoadTriesHandler")]
            get {
                if (id_getMessageLoadTries == IntPtr.Zero)
                    id_getMessageLoadTries = JNIEnv.GetStaticMethodID (class_ref, "getMessageLoadTries", "()I");
                try {
                    return JNIEnv.CallStaticIntMethod (class_ref, id_getMessageLoadTries);
                } finally {
                }
            }
        }

        static IntPtr id_getMessageLoadWait;
        public static unsafe int MessageLoadWait {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getMessageLoadWait' and count(parameter)=0]"
            [Register ("getMessageLoadWait", "()I", "GetGetMessageLoadWaitHandler")]
            get {
                if (id_getMessageLoadWait == IntPtr.Zero)
                    id_getMessageLoadWait = JNIEnv.GetStaticMethodID (class_ref, "getMessageLoadWait", "()I");
                try {
                    return JNIEnv.CallStaticIntMethod (class_ref, id_getMessageLoadWait);
                } finally {
                }
            }
        }

        static IntPtr id_getMoreAppsUrl;
        /// <summary>
        /// Cached ID for getMoreAppsUrl. It is returned as text, in the same way as FeedbackUrl.
        /// </summary>
        public static unsafe string MoreAppsUrl {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getMoreAppsUrl' and count(parameter)=0]"
            [Register ("getMoreAppsUrl", "()Ljava/lang/String;", "GetGetMoreAppsUrlHandler")]
            get {
                if (id_getMoreAppsUrl == IntPtr.Zero)
                    id_getMoreAppsUrl = JNIEnv.GetStaticMethodID (class_ref, "getMoreAppsUrl", "()Ljava/lang/String;");
                try {
                    return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getMoreAppsUrl), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPushOpenActivity;
        /// <summary>
        /// The matching setter is SetPushOpenedActivity, whose Java name is spelled differently
        /// from this getter's getPushOpenActivity.
        /// </summary>
        public static unsafe string PushOpenActivity {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getPushOpenActivity' and count(parameter)=0]"
            [Register ("getPushOpenActivity", "()Ljava/lang/String;", "GetGetPushOpenActivityHandler")]
            get {
                if (id_getPushOpenActivity == IntPtr.Zero)
                    id_getPushOpenActivity = JNIEnv.GetStaticMethodID (class_ref, "getPushOpenActivity", "()Ljava/lang/String;");
                try {
                    return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getPushOpenActivity), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getSenderId;
        /// <summary>
        /// Calls the no-argument Java getSenderId. GetSenderId(Context) below calls a different
        /// overload, told apart by its signature, and keeps its own cached ID.
        /// </summary>
        public static unsafe string SenderId {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getSenderId' and count(parameter)=0]"
            [Register ("getSenderId", "()Ljava/lang/String;", "GetGetSenderIdHandler")]
            get {
                if (id_getSenderId == IntPtr.Zero)
                    id_getSenderId = JNIEnv.GetStaticMethodID (class_ref, "getSenderId", "()Ljava/lang/String;");
                try {
                    return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getSenderId), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getServerApplicationConfiguration;
        /// <summary>
        /// Despite its name, this returns a boolean ("()Z"), not a configuration object.
        /// </summary>
        public static unsafe bool ServerApplicationConfiguration {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getServerApplicationConfiguration' and count(parameter)=0]"
            [Register ("getServerApplicationConfiguration", "()Z", "GetGetServerApplicationConfigurationHandler")]
            get {
                if (id_getServerApplicationConfiguration == IntPtr.Zero)
                    id_getServerApplicationConfiguration = JNIEnv.GetStaticMethodID (class_ref, "getServerApplicationConfiguration", "()Z");
                try {
                    return JNIEnv.CallStaticBooleanMethod (class_ref, id_getServerApplicationConfiguration);
                } finally {
                }
            }
        }

        static IntPtr id_getServerApplicationConfiguration_V3;
        /// <summary>
        /// The _V3 variant calls getServerApplicationConfiguration_V3. It has a separate ID and its
        /// result is independent of the getter above.
        /// </summary>
        public static unsafe bool ServerApplicationConfiguration_V3 {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getServerApplicationConfiguration_V3' and count(parameter)=0]"
            [Register ("getServerApplicationConfiguration_V3", "()Z", "GetGetServerApplicationConfiguration_V3Handler")]
            get {
                if (id_getServerApplicationConfiguration_V3 == IntPtr.Zero)
                    id_getServerApplicationConfiguration_V3 = JNIEnv.GetStaticMethodID (class_ref, "getServerApplicationConfiguration_V3", "()Z");
                try {
                    return JNIEnv.CallStaticBooleanMethod (class_ref, id_getServerApplicationConfiguration_V3);
                } finally {
                }
            }
        }

        static IntPtr id_getSharedPreferences;
        /// <summary>
        /// This no-argument form calls Java getSharedPreferences(). GetSharedPreferences(Context)
        /// below reaches the overload that takes a Context.
        /// </summary>
        public static unsafe global::Android.Content.ISharedPreferences SharedPreferences {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getSharedPreferences' and count(parameter)=0]"
            [Register ("getSharedPreferences", "()Landroid/content/SharedPreferences;", "GetGetSharedPreferencesHandler")]
            get {
                if (id_getSharedPreferences == IntPtr.Zero)
                    id_getSharedPreferences = JNIEnv.GetStaticMethodID (class_ref, "getSharedPreferences", "()Landroid/content/SharedPreferences;");
                try {
                    // GetObject with an interface type returns a wrapper that forwards
                    // ISharedPreferences calls to the Java object, or null if Java returned null.
                    return global::Java.Lang.Object.GetObject<global::Android.Content.ISharedPreferences> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getSharedPreferences), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getUnixTime;
        /// <summary>
        /// UnixTime is a Java long, fetched again on every read. This code applies no time zone or
        /// unit conversion.
        /// </summary>
        public static unsafe long UnixTime {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getUnixTime' and count(parameter)=0]"
            [Register ("getUnixTime", "()J", "GetGetUnixTimeHandler")]
            get {
                if (id_getUnixTime == IntPtr.Zero)
                    id_getUnixTime = JNIEnv.GetStaticMethodID (class_ref, "getUnixTime", "()J");
                try {
                    return JNIEnv.CallStaticLongMethod (class_ref, id_getUnixTime);
                } finally {
                }
            }
        }

        static IntPtr id_GetUrl;
        /// <summary>
        /// The Java method names begin with a capital G, and JNI lookup is case-sensitive, so
        /// "GetUrl" must keep that case. The same holds for GetUrlDev, GetUrlProd and GetUrlQA.
        /// </summary>
        public static unsafe string Url {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='GetUrl' and count(parameter)=0]"
            [Register ("GetUrl", "()Ljava/lang/String;", "GetGetUrlHandler")]
            get {
                if (id_GetUrl == IntPtr.Zero)
                    id_GetUrl = JNIEnv.GetStaticMethodID (class_ref, "GetUrl", "()Ljava/lang/String;");
                try {
                    return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_GetUrl), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_GetUrlDev;
        public static unsafe string UrlDev {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='GetUrlDev' and count(parameter)=0]"
            [Register ("GetUrlDev", "()Ljava/lang/String;", "GetGetUrlDevHandler")]
            get {
                if (id_GetUrlDev == IntPtr.Zero)
                    id_GetUrlDev = JNIEnv.GetStaticMethodID (class_ref, "GetUrlDev", "()Ljava/lang/String;");
                try {
                    return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_GetUrlDev), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_GetUrlProd;
        /// <summary>
        /// UrlDev, UrlProd and UrlQA are three separate Java calls. Nothing here chooses between
        /// them; Url calls its own Java method.
        /// </summary>
        public static unsafe string UrlProd {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='GetUrlProd' and count(parameter)=0]"
            [Register ("GetUrlProd", "()Ljava/lang/String;", "GetGetUrlProdHandler")]
            get {
                if (id_GetUrlProd == IntPtr.Zero)
                    id_GetUrlProd = JNIEnv.GetStaticMethodID (class_ref, "GetUrlProd", "()Ljava/lang/String;");
                try {
                    return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_GetUrlProd), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_GetUrlQA;
        public static unsafe string UrlQA {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='GetUrlQA' and count(parameter)=0]"
            [Register ("GetUrlQA", "()Ljava/lang/String;", "GetGetUrlQAHandler")]
            get {
                if (id_GetUrlQA == IntPtr.Zero)
                    id_GetUrlQA = JNIEnv.GetStaticMethodID (class_ref, "GetUrlQA", "()Ljava/lang/String;");
                try {
                    return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_GetUrlQA), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getWidgetOpenActivity;
        /// <summary>
        /// The matching setter is SetWidgetActivity, whose Java name differs from this getter's
        /// getWidgetOpenActivity.
        /// </summary>
        public static unsafe string WidgetOpenActivity {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getWidgetOpenActivity' and count(parameter)=0]"
            [Register ("getWidgetOpenActivity", "()Ljava/lang/String;", "GetGetWidgetOpenActivityHandler")]
            get {
                if (id_getWidgetOpenActivity == IntPtr.Zero)
                    id_getWidgetOpenActivity = JNIEnv.GetStaticMethodID (class_ref, "getWidgetOpenActivity", "()Ljava/lang/String;");
                try {
                    return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getWidgetOpenActivity), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached ID for the protected static ParseExtraFields, callable from subclasses only.
        /// </summary>
        static IntPtr id_ParseExtraFields_Landroid_os_Bundle_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='ParseExtraFields' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
        [Register ("ParseExtraFields", "(Landroid/os/Bundle;)V", "")]
        protected static unsafe void ParseExtraFields (global::Android.OS.Bundle p0)
        {
            if (id_ParseExtraFields_Landroid_os_Bundle_ == IntPtr.Zero)
                id_ParseExtraFields_Landroid_os_Bundle_ = JNIEnv.GetStaticMethodID (class_ref, "ParseExtraFields", "(Landroid/os/Bundle;)V");
            try {
                // JValue(p0) uses the Bundle's existing handle, or zero for null. No local
                // reference is created here, so none is deleted, unlike the string parameters
                // elsewhere.
                JNIEnv.CallStaticVoidMethod (class_ref, id_ParseExtraFields_Landroid_os_Bundle_, new JValue (p0));
            } finally {
            }
        }

        /// <summary>
        /// Cached ID for SendCustomNotification. The field name spells out the full parameter
        /// signature so that it stays distinct from other overloads.
        /// </summary>
        static IntPtr id_SendCustomNotification_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Landroid_content_Intent_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='SendCustomNotification' and count(parameter)=6 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='android.content.Intent']]"
        [Register ("SendCustomNotification", "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Landroid/content/Intent;)V", "")]
        public static unsafe void SendCustomNotification (long p0, string p1, string p2, string p3, string p4, global::Android.Content.Intent p5)
        {
            if (id_SendCustomNotification_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Landroid_content_Intent_ == IntPtr.Zero)
                id_SendCustomNotification_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Landroid_content_Intent_ = JNIEnv.GetStaticMethodID (class_ref, "SendCustomNotification", "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Landroid/content/Intent;)V");
            // Each NewString turns a managed string into a Java string held by a local reference.
            // All four are created before the call and released in the finally block.
            IntPtr native_p1 = JNIEnv.NewString (p1);
            IntPtr native_p2 = JNIEnv.NewString (p2);
            IntPtr native_p3 = JNIEnv.NewString (p3);
            IntPtr native_p4 = JNIEnv.NewString (p4);
            try {
                // stackalloc keeps the six arguments on the stack only for this call. Their order
                // must follow the signature: a long, four strings, then the Intent.
                JValue* __args = stackalloc JValue [6];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (native_p1);
                __args [2] = new JValue (native_p2);
                __args [3] = new JValue (native_p3);
                __args [4] = new JValue (native_p4);
                // The Intent is passed by its existing handle, so it is not among the references
                // freed below.
                __args [5] = new JValue (p5);
                JNIEnv.CallStaticVoidMethod (class_ref, id_SendCustomNotification_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Landroid_content_Intent_, __args);
            } finally {
                // Deleting in finally releases all four strings even when the Java call throws,
                // which surfaces here as a managed exception.
                JNIEnv.DeleteLocalRef (native_p1);
                JNIEnv.DeleteLocalRef (native_p2);
                JNIEnv.DeleteLocalRef (native_p3);
                JNIEnv.DeleteLocalRef (native_p4);
            }
        }

        /// <summary>
        /// SendNotification marshals its arguments exactly as SendCustomNotification does. The two
        /// differ only in which Java method receives them.
        /// </summary>
        static IntPtr id_SendNotification_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Landroid_content_Intent_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='SendNotification' and count(parameter)=6 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='android.content.Intent']]"
        [Register ("SendNotification", "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Landroid/content/Intent;)V", "")]
        public static unsafe void SendNotification (long p0, string p1, string p2, string p3, string p4, global::Android.Content.Intent p5)
        {
            if (id_SendNotification_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Landroid_content_Intent_ == IntPtr.Zero)
                id_SendNotification_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Landroid_content_Intent_ = JNIEnv.GetStaticMethodID (class_ref, "SendNotification", "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Landroid/content/Intent;)V");
            IntPtr native_p1 = JNIEnv.NewString (p1);
            IntPtr native_p2 = JNIEnv.NewString (p2);
            IntPtr native_p3 = JNIEnv.NewString (p3);
            IntPtr native_p4 = JNIEnv.NewString (p4);
            try {
                JValue* __args = stackalloc JValue [6];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (native_p1);
                __args [2] = new JValue (native_p2);
                __args [3] = new JValue (native_p3);
                __args [4] = new JValue (native_p4);
                __args [5] = new JValue (p5);
                JNIEnv.CallStaticVoidMethod (class_ref, id_SendNotification_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Landroid_content_Intent_, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p1);
                JNIEnv.DeleteLocalRef (native_p2);
                JNIEnv.DeleteLocalRef (native_p3);
                JNIEnv.DeleteLocalRef (native_p4);
            }
        }

        /// <summary>
        /// Cache for the connector delegate of SetPushEnabled_V3. The handler name in the Register
        /// attribute below lets the runtime find GetSetPushEnabled_V3_ZHandler by name when a
        /// managed subclass overrides the method.
        /// </summary>
        static Delegate cb_SetPushEnabled_V3_Z;
#pragma warning disable 0169
        /// <summary>
        /// Only the runtime reaches this handler, by name through the Register attribute, which is
        /// why the unused-member warning is silenced. The delegate is created once and kept in a
        /// static field, so the same instance stays referenced while Java may call through it.
        /// </summary>
        static Delegate GetSetPushEnabled_V3_ZHandler ()
        {
            if (cb_SetPushEnabled_V3_Z == null)
                cb_SetPushEnabled_V3_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetPushEnabled_V3_Z);
            return cb_SetPushEnabled_V3_Z;
        }

        /// <summary>
        /// Entry point for Java calls into a managed override. DoNotTransfer is used because
        /// native__this belongs to the Java caller and must not be deleted by the wrapper.
        /// </summary>
        static void n_SetPushEnabled_V3_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            Com.Galmeria.GalmeriaManager __this = global::Java.Lang.Object.GetObject<Com.Galmeria.GalmeriaManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Calling the virtual method runs the subclass override, if there is one. The base
            // version then calls the Java implementation nonvirtually, so control does not loop
            // back into this callback.
            __this.SetPushEnabled_V3 (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// An instance method ID, looked up with GetMethodID rather than GetStaticMethodID because
        /// the Java method is called on a particular object.
        /// </summary>
        static IntPtr id_SetPushEnabled_V3_Z;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='SetPushEnabled_V3' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register ("SetPushEnabled_V3", "(Z)V", "GetSetPushEnabled_V3_ZHandler")]
        public virtual unsafe void SetPushEnabled_V3 (bool p0)
        {
            if (id_SetPushEnabled_V3_Z == IntPtr.Zero)
                id_SetPushEnabled_V3_Z = JNIEnv.GetMethodID (class_ref, "SetPushEnabled_V3", "(Z)V");
            // For exactly GalmeriaManager, an ordinary virtual call is made on the Java instance.
            // For a managed subclass, the Java object belongs to that subclass's Java class, whose
            // method would route back into managed code. CallNonvirtualVoidMethod therefore runs
            // the GalmeriaManager implementation directly. Example: an override that calls
            // base.SetPushEnabled_V3(true) reaches Java once instead of recursing.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod (Handle, id_SetPushEnabled_V3_Z, new JValue (p0));
            else
                JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "SetPushEnabled_V3", "(Z)V"), new JValue (p0));
        }

        /// <summary>
        /// Connector cache for SetSoundEnabled_V3. It works the same way as the push variant, under
        /// its own handler name.
        /// </summary>
        static Delegate cb_SetSoundEnabled_V3_Z;
#pragma warning disable 0169
        static Delegate GetSetSoundEnabled_V3_ZHandler ()
        {
            if (cb_SetSoundEnabled_V3_Z == null)
                cb_SetSoundEnabled_V3_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetSoundEnabled_V3_Z);
            return cb_SetSoundEnabled_V3_Z;
        }

        /// <summary>
        /// Wraps the calling Java object without taking ownership and dispatches to the possibly
        /// overridden SetSoundEnabled_V3.
        /// </summary>
        static void n_SetSoundEnabled_V3_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            Com.Galmeria.GalmeriaManager __this = global::Java.Lang.Object.GetObject<Com.Galmeria.GalmeriaManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetSoundEnabled_V3 (p0);
        }
#pragma warning restore 0169

        static IntPtr id_SetSoundEnabled_V3_Z;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='SetSoundEnabled_V3' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register ("SetSoundEnabled_V3", "(Z)V", "GetSetSoundEnabled_V3_ZHandler")]
        public virtual unsafe void SetSoundEnabled_V3 (bool p0)
        {
            if (id_SetSoundEnabled_V3_Z == IntPtr.Zero)
                id_SetSoundEnabled_V3_Z = JNIEnv.GetMethodID (class_ref, "SetSoundEnabled_V3", "(Z)V");
            // The same split as SetPushEnabled_V3: a virtual call for the exact type, and a
            // nonvirtual call to the Java base for subclasses, so a base call from an override
            // does not re-enter it.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_SetSoundEnabled_V3_Z, new JValue (p0));
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "SetSoundEnabled_V3", "(Z)V"), new JValue (p0));
        }

        /// <summary>
        /// Connector cache for SetVibrateEnabled_V3, following the same pattern as the sound and
        /// push setters.
        /// </summary>
        static Delegate cb_SetVibrateEnabled_V3_Z;
#pragma warning disable 0169
        static Delegate GetSetVibrateEnabled_V3_ZHandler ()
        {
            if (cb_SetVibrateEnabled_V3_Z == null)
                cb_SetVibrateEnabled_V3_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetVibrateEnabled_V3_Z);
            return cb_SetVibrateEnabled_V3_Z;
        }

        /// <summary>
        /// Java calls this on a subclass instance, and it forwards to the managed
        /// SetVibrateEnabled_V3.
        /// </summary>
        static void n_SetVibrateEnabled_V3_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            Com.Galmeria.GalmeriaManager __this = global::Java.Lang.Object.GetObject<Com.Galmeria.GalmeriaManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetVibrateEnabled_V3 (p0);
        }
#pragma warning restore 0169

        static IntPtr id_SetVibrateEnabled_V3_Z;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='SetVibrateEnabled_V3' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register ("SetVibrateEnabled_V3", "(Z)V", "GetSetVibrateEnabled_V3_ZHandler")]
        public virtual unsafe void SetVibrateEnabled_V3 (bool p0)
        {
            if (id_SetVibrateEnabled_V3_Z == IntPtr.Zero)
                id_SetVibrateEnabled_V3_Z = JNIEnv.GetMethodID (class_ref, "SetVibrateEnabled_V3", "(Z)V");
            // Here too, only subclasses take the nonvirtual path, and that path looks up the
            // method ID on ThresholdClass each time it runs.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_SetVibrateEnabled_V3_Z, new JValue (p0));
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "SetVibrateEnabled_V3", "(Z)V"), new JValue (p0));
        }

        /// <summary>
        /// GetCustomFieldFloat, Int, Long and String all take a key string. They differ only in the
        /// Java getter called and its return code: F, I, J or a String.
        /// </summary>
        static IntPtr id_getCustomFieldFloat_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getCustomFieldFloat' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("getCustomFieldFloat", "(Ljava/lang/String;)F", "")]
        public static unsafe float GetCustomFieldFloat (string p0)
        {
            if (id_getCustomFieldFloat_Ljava_lang_String_ == IntPtr.Zero)
                id_getCustomFieldFloat_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getCustomFieldFloat", "(Ljava/lang/String;)F");
            // The key becomes a Java local reference, which the finally block deletes whether the
            // call returns or throws.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                // The float comes back by value, so it outlives the key reference. Even though the
                // return is inside try, the finally block runs before the caller sees the result.
                float __ret = JNIEnv.CallStaticFloatMethod (class_ref, id_getCustomFieldFloat_Ljava_lang_String_, new JValue (native_p0));
                return __ret;
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static IntPtr id_getCustomFieldInt_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getCustomFieldInt' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("getCustomFieldInt", "(Ljava/lang/String;)I", "")]
        public static unsafe int GetCustomFieldInt (string p0)
        {
            if (id_getCustomFieldInt_Ljava_lang_String_ == IntPtr.Zero)
                id_getCustomFieldInt_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getCustomFieldInt", "(Ljava/lang/String;)I");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                // A Java int maps straight to a C# int, and no boxing is involved.
                int __ret = JNIEnv.CallStaticIntMethod (class_ref, id_getCustomFieldInt_Ljava_lang_String_, new JValue (native_p0));
                return __ret;
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static IntPtr id_getCustomFieldLong_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getCustomFieldLong' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("getCustomFieldLong", "(Ljava/lang/String;)J", "")]
        public static unsafe long GetCustomFieldLong (string p0)
        {
            if (id_getCustomFieldLong_Ljava_lang_String_ == IntPtr.Zero)
                id_getCustomFieldLong_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getCustomFieldLong", "(Ljava/lang/String;)J");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                // A Java long maps straight to a C# long, so large values keep all 64 bits.
                long __ret = JNIEnv.CallStaticLongMethod (class_ref, id_getCustomFieldLong_Ljava_lang_String_, new JValue (native_p0));
                return __ret;
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static IntPtr id_getCustomFieldString_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getCustomFieldString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("getCustomFieldString", "(Ljava/lang/String;)Ljava/lang/String;", "")]
        public static unsafe string GetCustomFieldString (string p0)
        {
            if (id_getCustomFieldString_Ljava_lang_String_ == IntPtr.Zero)
                id_getCustomFieldString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getCustomFieldString", "(Ljava/lang/String;)Ljava/lang/String;");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                // GetString converts the result and releases its local reference before the
                // finally block releases the key, so both references are freed. A null Java result
                // gives null.
                string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod (class_ref, id_getCustomFieldString_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
                return __ret;
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Despite its name, the Java method returns nothing ("()V"), so no value comes back to C#.
        /// With no arguments to free, there is no try block.
        /// </summary>
        static IntPtr id_getOldTimeInApp;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getOldTimeInApp' and count(parameter)=0]"
        [Register ("getOldTimeInApp", "()V", "")]
        public static unsafe void GetOldTimeInApp ()
        {
            if (id_getOldTimeInApp == IntPtr.Zero)
                id_getOldTimeInApp = JNIEnv.GetStaticMethodID (class_ref, "getOldTimeInApp", "()V");
            JNIEnv.CallStaticVoidMethod (class_ref, id_getOldTimeInApp);
        }

        static IntPtr id_getResourceId_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getResourceId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("getResourceId", "(Ljava/lang/String;)Ljava/lang/Integer;", "")]
        public static unsafe global::Java.Lang.Integer GetResourceId (string p0)
        {
            // Cached ID for getResourceId. The result is a boxed java.lang.Integer, not an int.
            if (id_getResourceId_Ljava_lang_String_ == IntPtr.Zero)
                id_getResourceId_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getResourceId", "(Ljava/lang/String;)Ljava/lang/Integer;");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                // Wrapped as Java.Lang.Integer, which is null when Java returns null. Check for
                // null before reading the number with IntValue().
                global::Java.Lang.Integer __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallStaticObjectMethod (class_ref, id_getResourceId_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
                return __ret;
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static IntPtr id_getSenderId_Landroid_content_Context_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getSenderId' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
        [Register ("getSenderId", "(Landroid/content/Context;)Ljava/lang/String;", "")]
        public static unsafe string GetSenderId (global::Android.Content.Context p0)
        {
            // The Context passes by its existing handle, so nothing needs deleting. This overload
            // is distinct from the no-argument getSenderId behind the SenderId property.
            if (id_getSenderId_Landroid_content_Context_ == IntPtr.Zero)
                id_getSenderId_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getSenderId", "(Landroid/content/Context;)Ljava/lang/String;");
            string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod (class_ref, id_getSenderId_Landroid_content_Context_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
            return __ret;
        }

        static IntPtr id_getSharedPreferences_Landroid_content_Context_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getSharedPreferences' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
        [Register ("getSharedPreferences", "(Landroid/content/Context;)Landroid/content/SharedPreferences;", "")]
        public static unsafe global::Android.Content.ISharedPreferences GetSharedPreferences (global::Android.Content.Context p0)
        {
            // Reaches getSharedPreferences(Context). The returned wrapper forwards calls to the
            // Java preferences object, or is null if Java returned null.
            if (id_getSharedPreferences_Landroid_content_Context_ == IntPtr.Zero)
                id_getSharedPreferences_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getSharedPreferences", "(Landroid/content/Context;)Landroid/content/SharedPreferences;");
            global::Android.Content.ISharedPreferences __ret = global::Java.Lang.Object.GetObject<global::Android.Content.ISharedPreferences> (JNIEnv.CallStaticObjectMethod (class_ref, id_getSharedPreferences_Landroid_content_Context_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
            return __ret;
        }

        static IntPtr id_getmAppSecret;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getmAppSecret' and count(parameter)=0]"
        [Register ("getmAppSecret", "()Ljava/lang/String;", "")]
        public static unsafe string GetmAppSecret ()
        {
            // Converted to a .NET string in the same way as the other string getters. Once
            // returned, the text lives in managed memory, which this code never clears.
            if (id_getmAppSecret == IntPtr.Zero)
                id_getmAppSecret = JNIEnv.GetStaticMethodID (class_ref, "getmAppSecret", "()Ljava/lang/String;");
            return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod (class_ref, id_getmAppSecret), JniHandleOwnership.TransferLocalRef);
        }

        static IntPtr id_getmContext;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='getmContext' and count(parameter)=0]"
        [Register ("getmContext", "()Landroid/content/Context;", "")]
        public static unsafe global::Android.Content.Context GetmContext ()
        {
            // Calls the Java method getmContext. MContext reads the field directly, and Context
            // calls getContext.
            if (id_getmContext == IntPtr.Zero)
                id_getmContext = JNIEnv.GetStaticMethodID (class_ref, "getmContext", "()Landroid/content/Context;");
            return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (JNIEnv.CallStaticObjectMethod (class_ref, id_getmContext), JniHandleOwnership.TransferLocalRef);
        }

        static IntPtr id_onStart;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='onStart' and count(parameter)=0]"
        [Register ("onStart", "()V", "")]
        protected static unsafe void OnStart ()
        {
            // Static and protected, so this is not an override of any Android lifecycle method.
            // Subclasses must call it explicitly.
            if (id_onStart == IntPtr.Zero)
                id_onStart = JNIEnv.GetStaticMethodID (class_ref, "onStart", "()V");
            JNIEnv.CallStaticVoidMethod (class_ref, id_onStart);
        }

        static IntPtr id_onStop;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='onStop' and count(parameter)=0]"
        [Register ("onStop", "()I", "")]
        protected static unsafe int OnStop ()
        {
            // Unlike OnStart, this returns a Java int ("()I"). Its meaning is set by the Java
            // side.
            if (id_onStop == IntPtr.Zero)
                id_onStop = JNIEnv.GetStaticMethodID (class_ref, "onStop", "()I");
            return JNIEnv.CallStaticIntMethod (class_ref, id_onStop);
        }

        static IntPtr id_reRegisterDevice;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='reRegisterDevice' and count(parameter)=0]"
        [Register ("reRegisterDevice", "()Z", "")]
        public static unsafe bool ReRegisterDevice ()
        {
            // Static boolean call with no arguments. The result comes straight from Java.
            if (id_reRegisterDevice == IntPtr.Zero)
                id_reRegisterDevice = JNIEnv.GetStaticMethodID (class_ref, "reRegisterDevice", "()Z");
            return JNIEnv.CallStaticBooleanMethod (class_ref, id_reRegisterDevice);
        }

        static IntPtr id_removeConfiguration_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='removeConfiguration' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("removeConfiguration", "(Ljava/lang/String;)Z", "")]
        public static unsafe bool RemoveConfiguration (string p0)
        {
            // The key string is created as a local reference and freed in finally. The boolean
            // result is whatever the Java method reports.
            if (id_removeConfiguration_Ljava_lang_String_ == IntPtr.Zero)
                id_removeConfiguration_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "removeConfiguration", "(Ljava/lang/String;)Z");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                bool __ret = JNIEnv.CallStaticBooleanMethod (class_ref, id_removeConfiguration_Ljava_lang_String_, new JValue (native_p0));
                return __ret;
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static IntPtr id_reportApplicationActive;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='reportApplicationActive' and count(parameter)=0]"
        [Register ("reportApplicationActive", "()Z", "")]
        public static unsafe bool ReportApplicationActive ()
        {
            // ReportApplicationActive and ReportApplicationActive_V3 call separate Java methods
            // and each return their own boolean.
            if (id_reportApplicationActive == IntPtr.Zero)
                id_reportApplicationActive = JNIEnv.GetStaticMethodID (class_ref, "reportApplicationActive", "()Z");
            return JNIEnv.CallStaticBooleanMethod (class_ref, id_reportApplicationActive);
        }

        static IntPtr id_reportApplicationActive_V3;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='reportApplicationActive_V3' and count(parameter)=0]"
        [Register ("reportApplicationActive_V3", "()Z", "")]
        public static unsafe bool ReportApplicationActive_V3 ()
        {
            if (id_reportApplicationActive_V3 == IntPtr.Zero)
                id_reportApplicationActive_V3 = JNIEnv.GetStaticMethodID (class_ref, "reportApplicationActive_V3", "()Z");
            return JNIEnv.CallStaticBooleanMethod (class_ref, id_reportApplicationActive_V3);
        }

        /// <summary>
        /// p1 can be any Java object, so a C# value must be wrapped first, for example as new
        /// Java.Lang.Integer(5) or a Java.Lang.String. Only the key string is created and freed
        /// here; p1 passes by its handle.
        /// </summary>
        static IntPtr id_setConfiguration_Ljava_lang_String_Ljava_lang_Object_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='setConfiguration' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
        [Register ("setConfiguration", "(Ljava/lang/String;Ljava/lang/Object;)Z", "")]
        public static unsafe bool SetConfiguration (string p0, global::Java.Lang.Object p1)
        {
            if (id_setConfiguration_Ljava_lang_String_Ljava_lang_Object_ == IntPtr.Zero)
                id_setConfiguration_Ljava_lang_String_Ljava_lang_Object_ = JNIEnv.GetStaticMethodID (class_ref, "setConfiguration", "(Ljava/lang/String;Ljava/lang/Object;)Z");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                // Two JValues go on the stack, key first and value second, to match
                // "(Ljava/lang/String;Ljava/lang/Object;)Z".
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (native_p0);
                __args [1] = new JValue (p1);
                bool __ret = JNIEnv.CallStaticBooleanMethod (class_ref, id_setConfiguration_Ljava_lang_String_Ljava_lang_Object_, __args);
                return __ret;
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static IntPtr id_setDebug_Z;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='setDebug' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register ("setDebug", "(Z)Z", "")]
        public static unsafe bool SetDebug (bool p0)
        {
            // "(Z)Z" both takes and returns a boolean, so the result is Java's answer, not an echo
            // of p0.
            if (id_setDebug_Z == IntPtr.Zero)
                id_setDebug_Z = JNIEnv.GetStaticMethodID (class_ref, "setDebug", "(Z)Z");
            return JNIEnv.CallStaticBooleanMethod (class_ref, id_setDebug_Z, new JValue (p0));
        }

        static IntPtr id_setPushOpenedActivity_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='setPushOpenedActivity' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("setPushOpenedActivity", "(Ljava/lang/String;)V", "")]
        public static unsafe void SetPushOpenedActivity (string p0)
        {
            // The Java name is setPushOpenedActivity, while the getter above is
            // getPushOpenActivity. Keep both lookup strings exactly as they are.
            if (id_setPushOpenedActivity_Ljava_lang_String_ == IntPtr.Zero)
                id_setPushOpenedActivity_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setPushOpenedActivity", "(Ljava/lang/String;)V");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JNIEnv.CallStaticVoidMethod (class_ref, id_setPushOpenedActivity_Ljava_lang_String_, new JValue (native_p0));
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static IntPtr id_setReady_Ljava_lang_Boolean_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='setReady' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
        [Register ("setReady", "(Ljava/lang/Boolean;)V", "")]
        public static unsafe void SetReady (global::Java.Lang.Boolean p0)
        {
            // Takes a boxed Java.Lang.Boolean, so null can be passed and reaches Java as null.
            // Pass Java.Lang.Boolean.True or Java.Lang.Boolean.False for a definite value.
            if (id_setReady_Ljava_lang_Boolean_ == IntPtr.Zero)
                id_setReady_Ljava_lang_Boolean_ = JNIEnv.GetStaticMethodID (class_ref, "setReady", "(Ljava/lang/Boolean;)V");
            JNIEnv.CallStaticVoidMethod (class_ref, id_setReady_Ljava_lang_Boolean_, new JValue (p0));
        }

        static IntPtr id_setTimeInApp_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='setTimeInApp' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("setTimeInApp", "(Ljava/lang/String;)V", "")]
        public static unsafe void SetTimeInApp (string p0)
        {
            // The argument is a string, not a number. The key string is freed in finally after the
            // call.
            if (id_setTimeInApp_Ljava_lang_String_ == IntPtr.Zero)
                id_setTimeInApp_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setTimeInApp", "(Ljava/lang/String;)V");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JNIEnv.CallStaticVoidMethod (class_ref, id_setTimeInApp_Ljava_lang_String_, new JValue (native_p0));
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static IntPtr id_setTimeInAppT0;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='setTimeInAppT0' and count(parameter)=0]"
        [Register ("setTimeInAppT0", "()V", "")]
        public static unsafe void SetTimeInAppT0 ()
        {
            // SetTimeInAppT0 and SetTimeInAppT1 take no arguments. The MOldTimeInAppT0 and
            // MOldTimeInAppT1 properties read Java fields with similar names, but no shown code
            // links them.
            if (id_setTimeInAppT0 == IntPtr.Zero)
                id_setTimeInAppT0 = JNIEnv.GetStaticMethodID (class_ref, "setTimeInAppT0", "()V");
            JNIEnv.CallStaticVoidMethod (class_ref, id_setTimeInAppT0);
        }

        static IntPtr id_setTimeInAppT1;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='setTimeInAppT1' and count(parameter)=0]"
        [Register ("setTimeInAppT1", "()V", "")]
        public static unsafe void SetTimeInAppT1 ()
        {
            if (id_setTimeInAppT1 == IntPtr.Zero)
                id_setTimeInAppT1 = JNIEnv.GetStaticMethodID (class_ref, "setTimeInAppT1", "()V");
            JNIEnv.CallStaticVoidMethod (class_ref, id_setTimeInAppT1);
        }

        static IntPtr id_setWidgetActivity_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='setWidgetActivity' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("setWidgetActivity", "(Ljava/lang/String;)V", "")]
        public static unsafe void SetWidgetActivity (string p0)
        {
            // Pairs by name with the WidgetOpenActivity getter, which calls getWidgetOpenActivity.
            // The names differ, so each lookup string must stay as written.
            if (id_setWidgetActivity_Ljava_lang_String_ == IntPtr.Zero)
                id_setWidgetActivity_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setWidgetActivity", "(Ljava/lang/String;)V");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JNIEnv.CallStaticVoidMethod (class_ref, id_setWidgetActivity_Ljava_lang_String_, new JValue (native_p0));
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static IntPtr id_setmContext_Landroid_content_Context_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='setmContext' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
        [Register ("setmContext", "(Landroid/content/Context;)V", "")]
        public static unsafe void SetmContext (global::Android.Content.Context p0)
        {
            // Goes through the Java method setmContext, whereas the MContext setter writes the
            // mContext field directly. The Context passes by its handle.
            if (id_setmContext_Landroid_content_Context_ == IntPtr.Zero)
                id_setmContext_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "setmContext", "(Landroid/content/Context;)V");
            JNIEnv.CallStaticVoidMethod (class_ref, id_setmContext_Landroid_content_Context_, new JValue (p0));
        }

        static IntPtr id_timeToUpdateConfiguration;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.galmeria']/class[@name='GalmeriaManager']/method[@name='timeToUpdateConfiguration' and count(parameter)=0]"
        [Register ("timeToUpdateConfiguration", "()Z", "")]
        public static unsafe bool TimeToUpdateConfiguration ()
        {
            // Returns the Java method's boolean directly. Nothing on this side caches or times the
            // answer.
            if (id_timeToUpdateConfiguration == IntPtr.Zero)
                id_timeToUpdateConfiguration = JNIEnv.GetStaticMethodID (class_ref, "timeToUpdateConfiguration", "()Z");
            return JNIEnv.CallStaticBooleanMethod (class_ref, id_timeToUpdateConfiguration);
        }

    }
}
