/*
 * Builds one AppEventsLogger from the given context and app id, then passes each non-empty event
 * name to it.
 */
using System;
using Android.Content;
using Xamarin.Facebook;

namespace Facebook
{
    public class AndroidAppEventsLogger
    {
        public AndroidAppEventsLogger(Context appContext, string appId)
        {
            _appEventsLogger = AppEventsLogger.NewLogger(appContext, appId);
        }

        protected readonly AppEventsLogger _appEventsLogger;

        public void LogFBEvent(string logInfo)
        {
            // Null or empty names are skipped without logging or error.
            if (!String.IsNullOrEmpty(logInfo))
            {
                _appEventsLogger.LogEvent(logInfo);
            }
        }
    }
}
