/*
 * Exposes the constants of the Java enum com.google.analytics.containertag.common.Key, from
 * EVENT_ACTION to KEY_VALUE_SEPARATOR, as static C# properties that read and write the matching
 * static fields of the Java class over JNI. Every property follows the same two-step pattern.
 * First it resolves the JNI field ID once and caches it in that property's own static ID field.
 * Then the getter reads the object reference and wraps it as a managed Key, while the setter turns
 * the managed value into a local handle, stores it and releases it. Properties share only
 * class_ref, so they can be used in any order.
 */
using System;
using Android.Runtime;
using Java.Lang;

namespace Com.Google.Analytics.Containertag.Common {
    public sealed partial class Key : Java.Lang.Enum {

        /// <summary>
        /// Register ties this C# property to the Java static field EVENT_ACTION, so the binding
        /// layer treats the two as one member; the string must match the Java field name exactly or
        /// the lookup below fails.
        /// </summary>
        [Register("EVENT_ACTION")]
        public static Key EventAction {
            get {
                // The ID lookup is costly, so it runs only while the cache still holds
                // IntPtr.Zero; a JNI field ID stays valid while the class is loaded. If two
                // threads race here, both store an equal ID, so the double write does no harm.
                if (EVENT_ACTION_jfieldId == IntPtr.Zero)
                    EVENT_ACTION_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "EVENT_ACTION", "Lcom/google/analytics/containertag/common/Key;");
                // The Java field is read on every access rather than cached, so a change made by
                // the setter or by Java code shows on the next read. The call returns a new local
                // reference.
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, EVENT_ACTION_jfieldId);
                // TransferLocalRef hands the local reference to GetObject, which takes ownership
                // and releases it, so the getter needs no DeleteLocalRef of its own.
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                // Getter and setter share one ID cache, so whichever runs first resolves it and
                // the other reuses it.
                if (EVENT_ACTION_jfieldId == IntPtr.Zero)
                    EVENT_ACTION_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "EVENT_ACTION", "Lcom/google/analytics/containertag/common/Key;");
                // The managed Key must be turned into a JNI handle before the JVM can store it;
                // ToLocalJniHandle gives a local reference owned by this setter.
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                // The static field keeps its own reference to the object, so the local handle is
                // no longer needed once this call returns.
                JNIEnv.SetStaticField(class_ref, EVENT_ACTION_jfieldId, __ptr);
                // Deleting the local reference at once keeps the thread's local reference table
                // from growing when the setter is called many times without returning to Java.
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Maps to the Java field EVENT_CATEGORY, with the same lazy lookup and read/write pattern
        /// as EventAction.
        /// </summary>
        [Register("EVENT_CATEGORY")]
        public static Key EventCategory {
            get {
                // The field descriptor "Lcom/google/analytics/containertag/common/Key;" is "L",
                // then the slash-separated class path, then ";". It must name the field's declared
                // type, or GetStaticFieldID cannot find the field.
                if (EVENT_CATEGORY_jfieldId == IntPtr.Zero)
                    EVENT_CATEGORY_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "EVENT_CATEGORY", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, EVENT_CATEGORY_jfieldId);
                // Ownership of the local reference passes to the wrapper lookup here; deleting
                // __ret afterwards would free it twice.
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (EVENT_CATEGORY_jfieldId == IntPtr.Zero)
                    EVENT_CATEGORY_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "EVENT_CATEGORY", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, EVENT_CATEGORY_jfieldId, __ptr);
                // This call is the setter's only cleanup step; without it each set would leak one
                // local reference until the thread returns to Java.
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds the Java field EVENT_LABEL; its ID cache is separate from every other property's,
        /// so resolving one field never resolves another.
        /// </summary>
        [Register("EVENT_LABEL")]
        public static Key EventLabel {
            get {
                // The check against IntPtr.Zero is the only thing that marks the cache as
                // unresolved, so the cache must stay zero until a real ID is stored.
                if (EVENT_LABEL_jfieldId == IntPtr.Zero)
                    EVENT_LABEL_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "EVENT_LABEL", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, EVENT_LABEL_jfieldId);
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (EVENT_LABEL_jfieldId == IntPtr.Zero)
                    EVENT_LABEL_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "EVENT_LABEL", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, EVENT_LABEL_jfieldId, __ptr);
                // The local handle from ToLocalJniHandle is released only after SetStaticField has
                // used it; swapping these two lines would pass a dead reference.
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds the Java field EVENT_VALUE through the same cached-ID pattern; the getter returns
        /// the current Java object each call.
        /// </summary>
        [Register("EVENT_VALUE")]
        public static Key EventValue {
            get {
                if (EVENT_VALUE_jfieldId == IntPtr.Zero)
                    EVENT_VALUE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "EVENT_VALUE", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, EVENT_VALUE_jfieldId);
                // GetObject maps the raw JNI handle to a managed Key, so callers never handle the
                // IntPtr.
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (EVENT_VALUE_jfieldId == IntPtr.Zero)
                    EVENT_VALUE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "EVENT_VALUE", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, EVENT_VALUE_jfieldId, __ptr);
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds EXCEPTION_DESCRIPTION; the Register name and the name passed to GetStaticFieldID
        /// below must stay identical.
        /// </summary>
        [Register("EXCEPTION_DESCRIPTION")]
        public static Key ExceptionDescription {
            get {
                if (EXCEPTION_DESCRIPTION_jfieldId == IntPtr.Zero)
                    EXCEPTION_DESCRIPTION_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "EXCEPTION_DESCRIPTION", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, EXCEPTION_DESCRIPTION_jfieldId);
                // As in the other getters, the local reference from GetStaticObjectField is
                // consumed by TransferLocalRef here.
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (EXCEPTION_DESCRIPTION_jfieldId == IntPtr.Zero)
                    EXCEPTION_DESCRIPTION_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "EXCEPTION_DESCRIPTION", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, EXCEPTION_DESCRIPTION_jfieldId, __ptr);
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds EXCEPTION_FATAL; reading it resolves and caches the field ID on first use, and
        /// setting it does the same if no read came first.
        /// </summary>
        [Register("EXCEPTION_FATAL")]
        public static Key ExceptionFatal {
            get {
                if (EXCEPTION_FATAL_jfieldId == IntPtr.Zero)
                    EXCEPTION_FATAL_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "EXCEPTION_FATAL", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, EXCEPTION_FATAL_jfieldId);
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (EXCEPTION_FATAL_jfieldId == IntPtr.Zero)
                    EXCEPTION_FATAL_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "EXCEPTION_FATAL", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, EXCEPTION_FATAL_jfieldId, __ptr);
                // Frees the local handle made for value once the JVM has stored its own reference
                // in the static field.
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds FIELDS_TO_SET with the same lookup-once, read-each-time pattern.
        /// </summary>
        [Register("FIELDS_TO_SET")]
        public static Key FieldsToSet {
            get {
                if (FIELDS_TO_SET_jfieldId == IntPtr.Zero)
                    FIELDS_TO_SET_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "FIELDS_TO_SET", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, FIELDS_TO_SET_jfieldId);
                // The managed wrapper returned here stands for the Java object now held in
                // FIELDS_TO_SET, not for a copy taken when the property was first read.
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (FIELDS_TO_SET_jfieldId == IntPtr.Zero)
                    FIELDS_TO_SET_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "FIELDS_TO_SET", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, FIELDS_TO_SET_jfieldId, __ptr);
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds FORM_OBJECT; each property owns its own ID field, so bugs in one cache cannot
        /// affect another.
        /// </summary>
        [Register("FORM_OBJECT")]
        public static Key FormObject {
            get {
                if (FORM_OBJECT_jfieldId == IntPtr.Zero)
                    FORM_OBJECT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "FORM_OBJECT", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, FORM_OBJECT_jfieldId);
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (FORM_OBJECT_jfieldId == IntPtr.Zero)
                    FORM_OBJECT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "FORM_OBJECT", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, FORM_OBJECT_jfieldId, __ptr);
                // Local references are limited per thread, so this release keeps repeated sets
                // within bounds.
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds FUNCTION; the descriptor string passed with the name must match the Java field's
        /// declared type, not the type of the value.
        /// </summary>
        [Register("FUNCTION")]
        public static Key Function {
            get {
                if (FUNCTION_jfieldId == IntPtr.Zero)
                    FUNCTION_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "FUNCTION", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, FUNCTION_jfieldId);
                // TransferLocalRef tells GetObject it now owns the handle read just above.
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (FUNCTION_jfieldId == IntPtr.Zero)
                    FUNCTION_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "FUNCTION", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, FUNCTION_jfieldId, __ptr);
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds FUNCTION_CALL_NAME with the same lazy field-ID resolution used throughout the
        /// class.
        /// </summary>
        [Register("FUNCTION_CALL_NAME")]
        public static Key FunctionCallName {
            get {
                if (FUNCTION_CALL_NAME_jfieldId == IntPtr.Zero)
                    FUNCTION_CALL_NAME_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "FUNCTION_CALL_NAME", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, FUNCTION_CALL_NAME_jfieldId);
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (FUNCTION_CALL_NAME_jfieldId == IntPtr.Zero)
                    FUNCTION_CALL_NAME_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "FUNCTION_CALL_NAME", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, FUNCTION_CALL_NAME_jfieldId, __ptr);
                // Deleting the local reference leaves the static field unchanged, because the JVM
                // keeps its own reference for the stored object.
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds GROUP; after the first access the getter needs only one JNI read plus the wrapper
        /// lookup.
        /// </summary>
        [Register("GROUP")]
        public static Key Group {
            get {
                if (GROUP_jfieldId == IntPtr.Zero)
                    GROUP_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "GROUP", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, GROUP_jfieldId);
                // Returns the managed Key for whatever object GROUP holds at the time of this
                // call.
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (GROUP_jfieldId == IntPtr.Zero)
                    GROUP_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "GROUP", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, GROUP_jfieldId, __ptr);
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds HIT_CALLBACK through the shared class_ref and its own cached field ID.
        /// </summary>
        [Register("HIT_CALLBACK")]
        public static Key HitCallback {
            get {
                if (HIT_CALLBACK_jfieldId == IntPtr.Zero)
                    HIT_CALLBACK_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "HIT_CALLBACK", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, HIT_CALLBACK_jfieldId);
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (HIT_CALLBACK_jfieldId == IntPtr.Zero)
                    HIT_CALLBACK_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "HIT_CALLBACK", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, HIT_CALLBACK_jfieldId, __ptr);
                // Releases the setter's temporary handle, as every setter in this class does after
                // storing.
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds HTML; the lookup needs class_ref to name the Java class in which the static field
        /// is searched.
        /// </summary>
        [Register("HTML")]
        public static Key Html {
            get {
                if (HTML_jfieldId == IntPtr.Zero)
                    HTML_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "HTML", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, HTML_jfieldId);
                // As elsewhere, passing TransferLocalRef avoids leaking the local reference
                // returned by the read.
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (HTML_jfieldId == IntPtr.Zero)
                    HTML_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "HTML", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, HTML_jfieldId, __ptr);
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds ID; the JNI field name is the two-letter Java name, resolved once and cached in
        /// ID_jfieldId.
        /// </summary>
        [Register("ID")]
        public static Key Id {
            get {
                if (ID_jfieldId == IntPtr.Zero)
                    ID_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "ID", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, ID_jfieldId);
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (ID_jfieldId == IntPtr.Zero)
                    ID_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "ID", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, ID_jfieldId, __ptr);
                // Without this release, each call to the setter would leave one more local
                // reference on the thread.
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds IGNORED_ORGANIC; its getter and setter resolve the same cached ID, whichever runs
        /// first.
        /// </summary>
        [Register("IGNORED_ORGANIC")]
        public static Key IgnoredOrganic {
            get {
                if (IGNORED_ORGANIC_jfieldId == IntPtr.Zero)
                    IGNORED_ORGANIC_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "IGNORED_ORGANIC", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, IGNORED_ORGANIC_jfieldId);
                // The wrapper lookup takes ownership of the handle and gives back the managed Key.
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (IGNORED_ORGANIC_jfieldId == IntPtr.Zero)
                    IGNORED_ORGANIC_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "IGNORED_ORGANIC", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, IGNORED_ORGANIC_jfieldId, __ptr);
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds IGNORED_REF; only the name string differs from the neighbouring properties, so a
        /// typo here would fail only for this field.
        /// </summary>
        [Register("IGNORED_REF")]
        public static Key IgnoredRef {
            get {
                if (IGNORED_REF_jfieldId == IntPtr.Zero)
                    IGNORED_REF_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "IGNORED_REF", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, IGNORED_REF_jfieldId);
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (IGNORED_REF_jfieldId == IntPtr.Zero)
                    IGNORED_REF_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "IGNORED_REF", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, IGNORED_REF_jfieldId, __ptr);
                // Frees the local handle after the JVM has taken its own reference.
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds IGNORE_CASE; the Java name lacks the "D" of IGNORED_ORGANIC and IGNORED_REF, and
        /// the string must keep that exact spelling.
        /// </summary>
        [Register("IGNORE_CASE")]
        public static Key IgnoreCase {
            get {
                if (IGNORE_CASE_jfieldId == IntPtr.Zero)
                    IGNORE_CASE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "IGNORE_CASE", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, IGNORE_CASE_jfieldId);
                // Reads the field anew on each call and hands the local reference to GetObject.
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (IGNORE_CASE_jfieldId == IntPtr.Zero)
                    IGNORE_CASE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "IGNORE_CASE", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, IGNORE_CASE_jfieldId, __ptr);
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds INPUT_FORMAT with the same cache-then-access steps as the other properties.
        /// </summary>
        [Register("INPUT_FORMAT")]
        public static Key InputFormat {
            get {
                if (INPUT_FORMAT_jfieldId == IntPtr.Zero)
                    INPUT_FORMAT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "INPUT_FORMAT", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, INPUT_FORMAT_jfieldId);
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (INPUT_FORMAT_jfieldId == IntPtr.Zero)
                    INPUT_FORMAT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "INPUT_FORMAT", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, INPUT_FORMAT_jfieldId, __ptr);
                // Keeps the per-thread local reference count flat across repeated sets.
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds INSTANCE_LABEL; its ID is resolved on first access and reused afterwards.
        /// </summary>
        [Register("INSTANCE_LABEL")]
        public static Key InstanceLabel {
            get {
                if (INSTANCE_LABEL_jfieldId == IntPtr.Zero)
                    INSTANCE_LABEL_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "INSTANCE_LABEL", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, INSTANCE_LABEL_jfieldId);
                // TransferLocalRef makes GetObject responsible for freeing the handle.
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (INSTANCE_LABEL_jfieldId == IntPtr.Zero)
                    INSTANCE_LABEL_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "INSTANCE_LABEL", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, INSTANCE_LABEL_jfieldId, __ptr);
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds INSTANCE_NAME through its own cached field ID and the shared class_ref.
        /// </summary>
        [Register("INSTANCE_NAME")]
        public static Key InstanceName {
            get {
                if (INSTANCE_NAME_jfieldId == IntPtr.Zero)
                    INSTANCE_NAME_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "INSTANCE_NAME", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, INSTANCE_NAME_jfieldId);
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (INSTANCE_NAME_jfieldId == IntPtr.Zero)
                    INSTANCE_NAME_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "INSTANCE_NAME", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, INSTANCE_NAME_jfieldId, __ptr);
                // The stored reference belongs to the static field, so the setter frees only its
                // own local copy.
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds ITEM_SEPARATOR; the lookup runs only while its ID field is still IntPtr.Zero.
        /// </summary>
        [Register("ITEM_SEPARATOR")]
        public static Key ItemSeparator {
            get {
                if (ITEM_SEPARATOR_jfieldId == IntPtr.Zero)
                    ITEM_SEPARATOR_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "ITEM_SEPARATOR", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, ITEM_SEPARATOR_jfieldId);
                // Returns the Key that ITEM_SEPARATOR holds right now; no value is kept on the
                // managed side.
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (ITEM_SEPARATOR_jfieldId == IntPtr.Zero)
                    ITEM_SEPARATOR_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "ITEM_SEPARATOR", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, ITEM_SEPARATOR_jfieldId, __ptr);
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds JAVASCRIPT, following the same JNI read and write steps.
        /// </summary>
        [Register("JAVASCRIPT")]
        public static Key Javascript {
            get {
                if (JAVASCRIPT_jfieldId == IntPtr.Zero)
                    JAVASCRIPT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "JAVASCRIPT", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, JAVASCRIPT_jfieldId);
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (JAVASCRIPT_jfieldId == IntPtr.Zero)
                    JAVASCRIPT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "JAVASCRIPT", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, JAVASCRIPT_jfieldId, __ptr);
                // Releasing the handle here matches every other setter, so no local references are
                // left behind.
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds KEYWORD, resolving its field ID the first time either accessor runs.
        /// </summary>
        [Register("KEYWORD")]
        public static Key Keyword {
            get {
                if (KEYWORD_jfieldId == IntPtr.Zero)
                    KEYWORD_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "KEYWORD", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, KEYWORD_jfieldId);
                // The handle from the read goes to GetObject along with ownership.
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (KEYWORD_jfieldId == IntPtr.Zero)
                    KEYWORD_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "KEYWORD", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, KEYWORD_jfieldId, __ptr);
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }

        /// <summary>
        /// Binds KEY_VALUE_SEPARATOR, the last property bound here, with the same lazy ID caching
        /// and read/write steps.
        /// </summary>
        [Register("KEY_VALUE_SEPARATOR")]
        public static Key KeyValueSeparator {
            get {
                if (KEY_VALUE_SEPARATOR_jfieldId == IntPtr.Zero)
                    KEY_VALUE_SEPARATOR_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "KEY_VALUE_SEPARATOR", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, KEY_VALUE_SEPARATOR_jfieldId);
                // Wraps the current Java object as a managed Key; GetObject now owns the handle
                // and frees it.
                return GetObject<Key>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (KEY_VALUE_SEPARATOR_jfieldId == IntPtr.Zero)
                    KEY_VALUE_SEPARATOR_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "KEY_VALUE_SEPARATOR", "Lcom/google/analytics/containertag/common/Key;");
                IntPtr __ptr = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, KEY_VALUE_SEPARATOR_jfieldId, __ptr);
                // Frees the temporary local handle once the field holds its own reference, so
                // repeated sets leave no references behind.
                JNIEnv.DeleteLocalRef(__ptr);
            }
        }
    }
}
