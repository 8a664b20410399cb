namespace BrivaRix.Android
{
    using System;

    using Java.Lang;

    using NLog;

    using Slots.Common.Analytics;

    /// <summary>
    /// Takes an exception no code caught, on any thread of the app: logs it and keeps its trace
    /// for the next run to report; the process then ends, as Android ends it.
    /// </summary>
    public class MainUncaughtExceptionHandler : Java.Lang.Object, Thread.IUncaughtExceptionHandler
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly MainApplication _application;

        public MainUncaughtExceptionHandler(MainApplication application)
        {
            this._application = application;
        }

        public void UncaughtException(Thread thread, Throwable exception)
        {
            Log.FatalException(string.Format("Uncaught exception in {0}", this._application.PackageName), exception);
            GoogleAnalyticsCrashHandler.WriteTrace(exception);
            LogManager.Flush();
        }
    }
}
