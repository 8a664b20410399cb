// Stand-in for the Android host (Mono.Android): a Java array seen as a managed list; with no JVM the items live here.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Android.Runtime
{
    public class JavaArray<T> : Collection<T>, IJavaObject
    {
        public JavaArray(IEnumerable<T> items) : base(new List<T>(items))
        {
            Handle = JNIEnv.NewHandle(this);
        }

        public IntPtr Handle { get; private set; }

        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return JNIEnv.Value(handle) as IList<T>;
        }

        public static IntPtr ToLocalJniHandle(IList<T> items)
        {
            return items == null ? IntPtr.Zero : ((items as JavaArray<T>) ?? new JavaArray<T>(items)).Handle;
        }

        public void Dispose()
        {
            Handle = IntPtr.Zero;
        }
    }
}
