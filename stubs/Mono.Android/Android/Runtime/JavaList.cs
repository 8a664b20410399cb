// Stand-in for the Android host (Mono.Android): a java.util.List seen as a managed list; with no JVM the items live here.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Android.Runtime
{
    [Register("java/util/ArrayList", DoNotGenerateAcw = true)]
    public class JavaList<T> : Collection<T>, IJavaObject
    {
        public JavaList(IEnumerable<T> items) : base(new List<T>(items))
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
            return items == null ? IntPtr.Zero : ((items as JavaList<T>) ?? new JavaList<T>(items)).Handle;
        }

        public void Dispose()
        {
            Handle = IntPtr.Zero;
        }
    }
}
