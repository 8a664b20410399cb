// Stand-in for the Android host (Mono.Android): java.lang.Long, boxing a long.
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Long", DoNotGenerateAcw = true)]
    public sealed class Long : Object
    {
        Long(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public Long(long value)
        {
            Value = value;
        }

        public long Value { get; }

        public long LongValue()
        {
            return Value;
        }
    }
}
