/*
 * Handles crashes in one place. Both entry points first skip GameDisposedException, then log at
 * fatal level, report to Analytics when an instance exists, break into an attached debugger, and
 * finally call a virtual hook that subclasses can override to act further. HandleException logs a
 * text description built by ExceptionHelper, while HandleUnobservedException passes the exception
 * object itself to the logger.
 */
using System;
using System.Diagnostics;
using NLog;
using Slots.Common.Analytics;
using Slots.Common.Exceptions;
using Slots.Common.Helpers;

namespace BrivaRix.Common
{
    public class ExceptionHandlerBase
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public void HandleException(Exception exception)
        {
            if (CanIgnore(exception)) return;

            var text = ExceptionHelper.GetExceptionDescription(exception);

            Log.Fatal("Unhandled exception: " + text);

            if (Analytics.Instance != null)
                Analytics.Instance.ExceptionOccured(exception);

            if (Debugger.IsAttached)
                Debugger.Break();

            OnException(exception);
        }

        public void HandleUnobservedException(Exception exception)
        {
            if (CanIgnore(exception)) return;

            Log.Fatal("TaskScheduler_UnobservedTaskException: ", exception);

            if (Analytics.Instance != null)
                Analytics.Instance.ExceptionOccured(exception);

            if (Debugger.IsAttached)
                Debugger.Break();
            OnUnobservedException(exception);
        }

        protected virtual void OnException(Exception exception) { }

        protected virtual void OnUnobservedException(Exception exception) { }

        private bool CanIgnore(Exception ex)
        {
            // GameDisposedException is treated as expected, so neither handler logs, reports or
            // forwards it to the hooks.
            return ex is GameDisposedException;
        }
    }
}
