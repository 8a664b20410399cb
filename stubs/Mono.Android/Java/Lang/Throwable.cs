// Stand-in for the Android host (Mono.Android): java.lang.Throwable, a managed exception with a Java handle.
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Throwable", DoNotGenerateAcw = true)]
    public class Throwable : System.Exception, IJavaObject
    {
        IntPtr handle;

        public Throwable()
        {
            handle = JNIEnv.NewHandle(null);
            JNIEnv.Register(handle, this);
        }

        public Throwable(string message) : base(message)
        {
            handle = JNIEnv.NewHandle(null);
            JNIEnv.Register(handle, this);
        }

        public Throwable(string message, Throwable cause) : base(message, cause)
        {
            handle = JNIEnv.NewHandle(null);
            JNIEnv.Register(handle, this);
        }

        Throwable(System.Exception exception) : base(exception.Message, exception)
        {
            handle = JNIEnv.NewHandle(null);
            JNIEnv.Register(handle, this);
        }

        /// <summary>A managed exception as the Java throwable it is for Java code: itself if it is one.</summary>
        public static Throwable FromException(System.Exception e)
        {
            return e as Throwable ?? new Throwable(e);
        }

        protected Throwable(IntPtr handle, JniHandleOwnership transfer)
        {
            this.handle = handle;
            if (handle != IntPtr.Zero)
                JNIEnv.Register(handle, this);
        }

        public IntPtr Handle
        {
            get { return handle; }
        }

        public string LocalizedMessage
        {
            get { return Message; }
        }

        public void Dispose()
        {
            if (handle != IntPtr.Zero)
                JNIEnv.Unregister(handle, this);
            handle = IntPtr.Zero;
        }
    }
}
