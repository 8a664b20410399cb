// Stand-in for the Android host (Mono.Android): Android.Runtime.AndroidEnvironment, the runtime's hook for a managed exception that would cross into Java. No Java code calls managed code here, so no exception crosses and it is never raised; an unhandled exception reaches the thread's uncaught-exception handler (Java.Lang.Thread).
using System;

namespace Android.Runtime
{
    public static class AndroidEnvironment
    {
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser
        {
            add { }
            remove { }
        }
    }

    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }

        public bool Handled { get; set; }
    }
}
