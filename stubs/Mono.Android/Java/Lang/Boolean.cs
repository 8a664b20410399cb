// Stand-in for the Android host (Mono.Android): java.lang.Boolean, boxing a bool.
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Boolean", DoNotGenerateAcw = true)]
    public sealed class Boolean : Object
    {
        Boolean(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public Boolean(bool value)
        {
            Value = value;
        }

        public bool Value { get; }

        public bool BooleanValue()
        {
            return Value;
        }
    }
}
