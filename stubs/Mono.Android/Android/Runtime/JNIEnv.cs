// Stand-in for the Android host (Mono.Android): the JNI calls that bindings make. There is no
// JVM: classes, members and objects get handles from a table, strings and arrays made here are
// kept under theirs, and calls into Java return default values; one that returns an object (not a
// string or an array) returns a new Java object, whose managed peer the binding makes (GetObject).
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Android.Runtime
{
    public static class JNIEnv
    {
        static long lastHandle = 0x1000;
        static readonly ConcurrentDictionary<IntPtr, object> values = new ConcurrentDictionary<IntPtr, object>();
        static readonly ConcurrentDictionary<string, IntPtr> names = new ConcurrentDictionary<string, IntPtr>();

        internal static IntPtr NewHandle(object value)
        {
            var handle = new IntPtr(Interlocked.Increment(ref lastHandle));
            if (value != null)
                values[handle] = value;
            return handle;
        }

        internal static object Value(IntPtr handle)
        {
            object value;
            return handle != IntPtr.Zero && values.TryGetValue(handle, out value) ? value : null;
        }

        internal static void Register(IntPtr handle, object peer)
        {
            values[handle] = peer;
        }

        internal static void Unregister(IntPtr handle, object peer)
        {
            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<IntPtr, object>>)values)
                .Remove(new System.Collections.Generic.KeyValuePair<IntPtr, object>(handle, peer));
        }

        static IntPtr Named(string name)
        {
            return names.GetOrAdd(name, n => NewHandle(null));
        }

        public static IntPtr FindClass(string classname)
        {
            return Named("class:" + classname);
        }

        public static IntPtr FindClass(string className, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero)
                cachedJniClassHandle = FindClass(className);
            return cachedJniClassHandle;
        }

        public static IntPtr FindClass(Type type)
        {
            return FindClass(type.FullName.Replace('.', '/'));
        }

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
        {
            return Method("method:" + kls + ":" + name, signature);
        }

        public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature)
        {
            return Method("static:" + kls + ":" + name, signature);
        }

        static readonly ConcurrentDictionary<IntPtr, string> returnTypes = new ConcurrentDictionary<IntPtr, string>();

        static IntPtr Method(string name, string signature)
        {
            var id = Named(name + signature);
            returnTypes.TryAdd(id, signature.Substring(signature.LastIndexOf(')') + 1));
            return id;
        }

        /// <summary>What a Java method returning an object gives: a new object, or null for a string or an array.</summary>
        static IntPtr ObjectResult(IntPtr jmethod)
        {
            string type;
            if (!returnTypes.TryGetValue(jmethod, out type) || !type.StartsWith("L") || type == "Ljava/lang/String;")
                return IntPtr.Zero;
            return NewHandle(null);
        }

        public static IntPtr GetStaticFieldID(IntPtr kls, string name, string signature)
        {
            return Named("field:" + kls + ":" + name + signature);
        }

        public static IntPtr GetObjectClass(IntPtr jobject)
        {
            var peer = Value(jobject);
            return peer == null ? IntPtr.Zero : FindClass(peer.GetType());
        }

        public static string GetClassNameFromInstance(IntPtr jobject)
        {
            var peer = Value(jobject);
            return peer == null ? null : peer.GetType().FullName.Replace('.', '/');
        }

        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz)
        {
            return obj != IntPtr.Zero && GetObjectClass(obj) == clazz;
        }

        // Object creation: the new Java object is only a fresh handle.
        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, params JValue[] parms)
        {
            return NewHandle(null);
        }

        public static unsafe IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* parms)
        {
            return NewHandle(null);
        }

        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] parms)
        {
            return NewHandle(null);
        }

        public static unsafe IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* parms)
        {
            return NewHandle(null);
        }

        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] parms)
        {
        }

        public static unsafe void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* parms)
        {
        }

        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] parms)
        {
        }

        public static unsafe void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* parms)
        {
        }

        public static IntPtr CreateInstance(Type type, string signature, params JValue[] constructorParameters)
        {
            return NewHandle(null);
        }

        public static IntPtr CreateInstance(string jniClassName, string signature, params JValue[] constructorParameters)
        {
            return NewHandle(null);
        }

        public static IntPtr CreateInstance(IntPtr jniClass, string signature, params JValue[] constructorParameters)
        {
            return NewHandle(null);
        }

        public static IntPtr NewObject(IntPtr jclass, IntPtr jmethod, params JValue[] parms)
        {
            return NewHandle(null);
        }

        public static unsafe IntPtr NewObject(IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            return NewHandle(null);
        }

        // References.
        public static IntPtr NewGlobalRef(IntPtr jobject)
        {
            return jobject;
        }

        public static void DeleteGlobalRef(IntPtr jobject)
        {
        }

        public static void DeleteLocalRef(IntPtr jobject)
        {
        }

        public static IntPtr ToLocalJniHandle(IJavaObject value)
        {
            return value == null ? IntPtr.Zero : value.Handle;
        }

        // Strings and arrays are kept under their handles, so a round trip gives them back.
        public static IntPtr NewString(string text)
        {
            return text == null ? IntPtr.Zero : NewHandle(text);
        }

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            return Value(value) as string;
        }

        public static IntPtr NewArray(string[] array)
        {
            return array == null ? IntPtr.Zero : NewHandle(array.Clone());
        }

        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            var array = Value(array_ptr) as Array;
            return array == null ? null : (Array)array.Clone();
        }

        public static void CopyArray(IntPtr src, string[] dest)
        {
            var array = Value(src) as string[];
            if (array != null)
                Array.Copy(array, dest, Math.Min(array.Length, dest.Length));
        }

        public static void CopyArray(string[] src, IntPtr dest)
        {
            var array = Value(dest) as string[];
            if (array != null)
                Array.Copy(src, array, Math.Min(array.Length, src.Length));
        }

        // Static fields hold what was set into them.
        static T Field<T>(IntPtr jclass, IntPtr jfieldID)
        {
            object value;
            return values.TryGetValue(jfieldID, out value) && value is T ? (T)value : default(T);
        }

        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID) { return Field<IntPtr>(jclass, jfieldID); }
        public static bool GetStaticBooleanField(IntPtr jclass, IntPtr jfieldID) { return Field<bool>(jclass, jfieldID); }
        public static int GetStaticIntField(IntPtr jclass, IntPtr jfieldID) { return Field<int>(jclass, jfieldID); }
        public static long GetStaticLongField(IntPtr jclass, IntPtr jfieldID) { return Field<long>(jclass, jfieldID); }
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, IntPtr val) { values[jfieldID] = val; }
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, bool val) { values[jfieldID] = val; }
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, int val) { values[jfieldID] = val; }
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, long val) { values[jfieldID] = val; }

        // Calls into Java: there is no Java code to run, so each returns its type's default.
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { }
        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { }
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return false; }
        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { return false; }
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { return 0; }
        public static long CallLongMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static unsafe long CallLongMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { return 0; }
        public static float CallFloatMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static unsafe float CallFloatMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { return 0; }
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return ObjectResult(jmethod); }
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { return ObjectResult(jmethod); }

        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { }
        public static unsafe void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { }
        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return false; }
        public static unsafe bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return false; }
        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static unsafe int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static long CallNonvirtualLongMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static unsafe long CallNonvirtualLongMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static float CallNonvirtualFloatMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static unsafe float CallNonvirtualFloatMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return ObjectResult(jmethod); }
        public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return ObjectResult(jmethod); }

        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) { }
        public static unsafe void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) { }
        public static bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return false; }
        public static unsafe bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) { return false; }
        public static int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static unsafe int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static long CallStaticLongMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static unsafe long CallStaticLongMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static float CallStaticFloatMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static unsafe float CallStaticFloatMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return ObjectResult(jmethod); }
        public static unsafe IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) { return ObjectResult(jmethod); }
    }
}
