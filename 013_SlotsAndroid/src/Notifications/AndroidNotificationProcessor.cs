/*
 * Schedules and cancels a single reminder by setting an RTC alarm that starts ReminderService with
 * the message packed into the intent extras. Both methods build the same service intent with the
 * same request code and CancelCurrent. As a result, a new schedule replaces any pending one, and
 * Cancel matches it.
 */
using System;
using Android.App;
using Android.Content;
using Java.Util;
using Slots.Common.Notifications;

namespace Slots.Android.Notifications
{

    public class AndroidNotificationProcessor : INotificationProcessor
    {
        /// <summary>
        /// This request code is shared by scheduling and cancelling; changing it in only one place
        /// would leave scheduled alarms that cannot be cancelled.
        /// </summary>
        public const int LocalNotificationId = 2838;
        private readonly Context _context;
        private readonly AlarmManager _alarmManager;

        public AndroidNotificationProcessor(Context context)
        {
            _context = context;
            _alarmManager = (AlarmManager)_context.GetSystemService(Context.AlarmService);
        }

        public void CancelNotification()
        {
            var reminderServiceIntent = new Intent(_context, typeof(ReminderService));
            var reminderServicePendingIntent = PendingIntent.GetService(_context, LocalNotificationId, reminderServiceIntent, PendingIntentFlags.CancelCurrent);
            _alarmManager.Cancel(reminderServicePendingIntent);
        }

        public void ScheduleNotification(LocalNotificationMessage message, TimeSpan time)
        {
            var calendar = Calendar.Instance;
            // A zero delay becomes 10 seconds; otherwise the delay is added as is, so five minutes
            // adds 300000 ms to the current time.
            calendar.Add(CalendarField.Millisecond, (int)(Math.Abs(time.TotalMilliseconds) < double.Epsilon ? 10000 : time.TotalMilliseconds));

            var reminderServiceIntent = new Intent(_context, typeof(ReminderService));
            reminderServiceIntent.PutExtras(message.ToBundle());
            var reminderServicePendingIntent = PendingIntent.GetService(_context, LocalNotificationId, reminderServiceIntent, PendingIntentFlags.CancelCurrent);

            _alarmManager.Set(AlarmType.Rtc, calendar.TimeInMillis, reminderServicePendingIntent);
        }
    }
}
