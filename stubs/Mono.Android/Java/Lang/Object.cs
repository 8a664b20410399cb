// Stand-in for the Android host (Mono.Android): java.lang.Object, the base of every managed peer.
// A peer is kept under its handle, so a handle handed back later finds the same managed object.
using System;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject, IDisposable
    {
        IntPtr handle;

        public Object()
        {
            SetHandle(JNIEnv.NewHandle(null), JniHandleOwnership.TransferLocalRef);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        public IntPtr Handle
        {
            get { return handle; }
        }

        protected virtual IntPtr ThresholdClass
        {
            get { return JNIEnv.FindClass("java/lang/Object"); }
        }

        protected virtual Type ThresholdType
        {
            get { return typeof(Object); }
        }

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            handle = value;
            if (value != IntPtr.Zero)
                JNIEnv.Register(value, this);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (handle != IntPtr.Zero)
                JNIEnv.Unregister(handle, this);
            handle = IntPtr.Zero;
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            if (handle == IntPtr.Zero)
                return null;
            var peer = JNIEnv.Value(handle) as T;
            if (peer != null)
                return peer;
            // A handle with no managed peer yet gets one, as the runtime wraps a Java object that
            // reaches managed code: interfaces and abstract classes through their Invoker.
            var type = typeof(T);
            if (type.IsInterface || type.IsAbstract)
                type = type.Assembly.GetType(type.FullName + "Invoker") ?? type.Assembly.GetType(type.FullName.Substring(0, type.FullName.LastIndexOf('.') + 1) + type.Name.Substring(type.IsInterface ? 1 : 0) + "Invoker");
            if (type == null)
                return null;
            return (T)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, transfer }, null);
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return GetObject<T>(handle, transfer);
        }

        public static implicit operator Object(Object[] value)
        {
            return value == null ? null : new Object();
        }

        /// <summary>A string handed where Java takes an object: a java.lang.String, its text the string's.</summary>
        public static implicit operator Object(string value)
        {
            return value == null ? null : new JavaString(value);
        }

        sealed class JavaString : Object
        {
            readonly string value;

            public JavaString(string value)
            {
                this.value = value;
            }

            public override string ToString()
            {
                return value;
            }
        }
    }
}
