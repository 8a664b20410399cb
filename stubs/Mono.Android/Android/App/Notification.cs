// Stand-in for the Android host (Mono.Android): android.app.Notification, what the status bar shows.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/Notification", DoNotGenerateAcw = true)]
    public class Notification : Java.Lang.Object
    {
        public const string ExtraTitle = "android.title";
        public const string ExtraText = "android.text";

        public Notification(int icon, string tickerText)
        {
            Icon = icon;
            TickerText = tickerText;
            When = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            Extras = new Bundle();
        }

        public Notification(int icon, string tickerText, long when) : this(icon, tickerText)
        {
            When = when;
        }

        public int Icon { get; set; }

        public string TickerText { get; set; }

        public long When { get; set; }

        public NotificationFlags Flags { get; set; }

        public NotificationDefaults Defaults { get; set; }

        /// <summary>What a tap on the notification starts.</summary>
        public PendingIntent ContentIntent { get; set; }

        public Bundle Extras { get; set; }

        /// <summary>The view shown in place of the standard one.</summary>
        public Android.Widget.RemoteViews ContentView { get; set; }

        /// <summary>The sound played when the notification shows.</summary>
        public Android.Net.Uri Sound { get; set; }

        /// <summary>The title and text shown, and what a tap starts.</summary>
        public void SetLatestEventInfo(Context context, string contentTitle, string contentText, PendingIntent contentIntent)
        {
            Extras.PutString(ExtraTitle, contentTitle);
            Extras.PutString(ExtraText, contentText);
            ContentIntent = contentIntent;
        }
    }
}
