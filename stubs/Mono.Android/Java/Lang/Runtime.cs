// Stand-in for the Android host (Mono.Android): java.lang.Runtime, here the managed heap's figures.
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Runtime", DoNotGenerateAcw = true)]
    public class Runtime : Object
    {
        static readonly Runtime current = new Runtime();

        Runtime()
        {
        }

        public static Runtime GetRuntime()
        {
            return current;
        }

        /// <summary>The heap's size in bytes.</summary>
        public long TotalMemory()
        {
            return System.Math.Max(GC.GetGCMemoryInfo().HeapSizeBytes, GC.GetTotalMemory(false));
        }

        /// <summary>The bytes of the heap not in use.</summary>
        public long FreeMemory()
        {
            return TotalMemory() - GC.GetTotalMemory(false);
        }
    }
}
