// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: the app-event logger; events are dropped.
using Android.Content;

namespace Xamarin.Facebook
{
    public class AppEventsLogger : Java.Lang.Object
    {
        AppEventsLogger()
        {
        }

        public static AppEventsLogger NewLogger(Context context, string applicationId)
        {
            return new AppEventsLogger();
        }

        public void LogEvent(string eventName)
        {
        }
    }
}
