// Stand-in for the Android host (Mono.Android): android.app.NotificationManager; it keeps the notifications it is given, as the status bar shows them.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/NotificationManager", DoNotGenerateAcw = true)]
    public class NotificationManager : Java.Lang.Object
    {
        readonly Dictionary<int, Notification> shown = new Dictionary<int, Notification>();

        internal NotificationManager()
        {
        }

        /// <summary>Host side: the status bar, told of each notification as it is shown, with its id.</summary>
        public event Action<int, Notification> Posted;

        /// <summary>Shows the notification, in place of one shown under the same id.</summary>
        public void Notify(int id, Notification notification)
        {
            lock (shown)
                shown[id] = notification;
            var posted = Posted;
            if (posted != null)
                posted(id, notification);
        }

        /// <summary>Host side: the notification shown under the id, or null.</summary>
        public Notification GetShown(int id)
        {
            lock (shown)
            {
                Notification notification;
                return shown.TryGetValue(id, out notification) ? notification : null;
            }
        }
    }
}
