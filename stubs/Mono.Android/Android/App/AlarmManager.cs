// Stand-in for the Android host (Mono.Android): android.app.AlarmManager; an alarm sends its pending intent when its time comes.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/AlarmManager", DoNotGenerateAcw = true)]
    public class AlarmManager : Java.Lang.Object
    {
        readonly Dictionary<PendingIntent, Timer> alarms = new Dictionary<PendingIntent, Timer>();

        internal AlarmManager()
        {
        }

        /// <summary>Sets the alarm for the pending intent, in place of one already set for it.</summary>
        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            var delay = Math.Max(0, triggerAtMillis - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
            lock (alarms)
            {
                Cancel(operation);
                alarms[operation] = new Timer(_ => Fire(operation), null, delay, Timeout.Infinite);
            }
        }

        public void Cancel(PendingIntent operation)
        {
            lock (alarms)
            {
                Timer timer;
                if (alarms.TryGetValue(operation, out timer))
                {
                    timer.Dispose();
                    alarms.Remove(operation);
                }
            }
        }

        void Fire(PendingIntent operation)
        {
            lock (alarms)
            {
                Timer timer;
                if (!alarms.TryGetValue(operation, out timer))
                    return;
                timer.Dispose();
                alarms.Remove(operation);
            }
            try
            {
                operation.Send();
            }
            catch (PendingIntent.CanceledException)
            {
                // As on Android, an alarm whose pending intent was cancelled is dropped.
            }
        }
    }
}
