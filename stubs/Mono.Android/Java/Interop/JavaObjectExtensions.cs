// Stand-in for the Android host (Mono.Android): Java.Interop casts and collection conversions.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Interop
{
    public static class JavaObjectExtensions
    {
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            return instance as TResult ?? Java.Lang.Object.GetObject<TResult>(instance == null ? IntPtr.Zero : instance.Handle, JniHandleOwnership.DoNotTransfer);
        }

        public static JavaDictionary ToInteroperableCollection(this IDictionary dictionary)
        {
            return dictionary == null ? null : (dictionary as JavaDictionary ?? new JavaDictionary(dictionary));
        }

        public static JavaList<T> ToInteroperableCollection<T>(this IList<T> list)
        {
            return list == null ? null : (list as JavaList<T> ?? new JavaList<T>(list));
        }
    }
}
