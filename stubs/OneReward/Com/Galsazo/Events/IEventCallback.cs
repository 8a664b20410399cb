// Stand-in for the One Reward loyalty SDK, which this build cannot have: the callback its events go to.
using Android.Runtime;

namespace Com.Galsazo.Events
{
    [Register("com/galsazo/events/EventCallback", "", "Com.Galsazo.Events.IEventCallbackInvoker")]
    public interface IEventCallback : IJavaObject
    {
        void Pass(Event e);
    }
}
