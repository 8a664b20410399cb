using System;

namespace Plugin
{
    public static class Utils
    {
        /// <summary>
        /// Subscribes the handler so that it runs at the event's next raise only: it is unsubscribed
        /// before it runs.
        /// </summary>
        public static void SubscribeFireOnceEvent(Action<Action> subscribe, Action<Action> unsubscribe, Action handler)
        {
            Action once = null;
            once = () =>
            {
                unsubscribe(once);
                handler();
            };
            subscribe(once);
        }
    }
}
