using System;

namespace Slots.Common.Notifications
{
    /// <summary>
    /// Schedules the one local notification the game keeps pending; scheduling replaces it.
    /// </summary>
    public interface INotificationProcessor
    {
        void ScheduleNotification(LocalNotificationMessage message, TimeSpan time);

        void CancelNotification();
    }
}
