// Stand-in for the Android host (Mono.Android): java.lang.Thread and its uncaught-exception handlers.
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Thread", DoNotGenerateAcw = true)]
    public class Thread : Object
    {
        static readonly Thread current = new Thread();

        /// <summary>
        /// An exception no code catches ends the process, as on Android: first it goes to the
        /// thread's uncaught-exception handler, or else to the default one.
        /// </summary>
        static Thread()
        {
            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            {
                var handler = current.UncaughtExceptionHandler ?? DefaultUncaughtExceptionHandler;
                var exception = e.ExceptionObject as System.Exception;
                if (handler != null && exception != null)
                    handler.UncaughtException(current, Throwable.FromException(exception));
            };
        }

        protected Thread(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        Thread()
        {
        }

        public static IUncaughtExceptionHandler DefaultUncaughtExceptionHandler { get; set; }

        public IUncaughtExceptionHandler UncaughtExceptionHandler { get; set; }

        // There is one Java thread here: the process itself.
        public static Thread CurrentThread()
        {
            return current;
        }

        [Register("java/lang/Thread$UncaughtExceptionHandler", "", "Java.Lang.Thread/IUncaughtExceptionHandlerInvoker")]
        public interface IUncaughtExceptionHandler : IJavaObject
        {
            void UncaughtException(Thread t, Throwable e);
        }
    }
}
