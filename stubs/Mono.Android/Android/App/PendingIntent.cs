// Stand-in for the Android host (Mono.Android): android.app.PendingIntent, an intent handed to another party to start later.
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    /// <summary>
    /// As on Android, the host keeps one pending intent per kind, request code and intent (its
    /// extras aside): asking again gives the same one (UpdateCurrent puts the new extras in it),
    /// and CancelCurrent cancels it and makes a new one. A cancelled one starts nothing.
    /// </summary>
    [Register("android/app/PendingIntent", DoNotGenerateAcw = true)]
    public sealed class PendingIntent : Java.Lang.Object, IParcelable
    {
        static readonly Dictionary<string, PendingIntent> current = new Dictionary<string, PendingIntent>();

        readonly bool service;
        Intent intent;
        bool cancelled;

        PendingIntent(bool service, Intent intent)
        {
            this.service = service;
            this.intent = intent;
        }

        public IntentSender IntentSender
        {
            get { return new IntentSender(intent); }
        }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return Get(false, requestCode, intent, flags);
        }

        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return Get(true, requestCode, intent, flags);
        }

        static PendingIntent Get(bool service, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            var key = service + "|" + requestCode + "|" + intent.FilterKey;
            lock (current)
            {
                PendingIntent existing;
                if (current.TryGetValue(key, out existing))
                {
                    if ((flags & PendingIntentFlags.CancelCurrent) == 0)
                    {
                        if ((flags & PendingIntentFlags.UpdateCurrent) != 0)
                            existing.intent = new Intent(intent);
                        return existing;
                    }
                    existing.cancelled = true;
                }
                var pending = new PendingIntent(service, new Intent(intent));
                current[key] = pending;
                return pending;
            }
        }

        /// <summary>Starts what it names: the activity, or the service with the intent.</summary>
        public void Send()
        {
            Intent toStart;
            lock (current)
            {
                if (cancelled)
                    throw new CanceledException();
                toStart = new Intent(intent);
            }
            if (service)
                Service.Start(toStart);
            else
                Activity.Start(toStart, null, 0);
        }

        [Register("android/app/PendingIntent$CanceledException", DoNotGenerateAcw = true)]
        public class CanceledException : Java.Lang.Exception
        {
            public CanceledException() : base("the pending intent was cancelled")
            {
            }
        }
    }
}
