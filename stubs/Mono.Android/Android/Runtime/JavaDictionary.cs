// Stand-in for the Android host (Mono.Android): a java.util.Map seen as a managed dictionary; with
// no JVM the entries live here.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Android.Runtime
{
    [Register("java/util/HashMap", DoNotGenerateAcw = true)]
    public class JavaDictionary : Hashtable, IJavaObject
    {
        public JavaDictionary(IDictionary items) : base(items)
        {
            Handle = JNIEnv.NewHandle(this);
        }

        public IntPtr Handle { get; private set; }

        public static IDictionary FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return JNIEnv.Value(handle) as IDictionary;
        }

        public static IntPtr ToLocalJniHandle(IDictionary items)
        {
            return items == null ? IntPtr.Zero : ((items as JavaDictionary) ?? new JavaDictionary(items)).Handle;
        }

        public void Dispose()
        {
            Handle = IntPtr.Zero;
        }
    }

    [Register("java/util/HashMap", DoNotGenerateAcw = true)]
    public class JavaDictionary<K, V> : Dictionary<K, V>, IJavaObject
    {
        public JavaDictionary(IDictionary<K, V> items) : base(items)
        {
            Handle = JNIEnv.NewHandle(this);
        }

        public IntPtr Handle { get; private set; }

        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return JNIEnv.Value(handle) as IDictionary<K, V>;
        }

        public static IntPtr ToLocalJniHandle(IDictionary<K, V> items)
        {
            return items == null ? IntPtr.Zero : ((items as JavaDictionary<K, V>) ?? new JavaDictionary<K, V>(items)).Handle;
        }

        public void Dispose()
        {
            Handle = IntPtr.Zero;
        }
    }
}
