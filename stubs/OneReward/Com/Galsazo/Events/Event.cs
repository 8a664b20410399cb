// Stand-in for the One Reward loyalty SDK, which this build cannot have: an event it hands to its callback.
using System;
using Android.Runtime;

namespace Com.Galsazo.Events
{
    [Register("com/galsazo/events/Event", DoNotGenerateAcw = true)]
    public class Event : Java.Lang.Object
    {
        protected Event(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public Event(string type)
        {
            Type = type;
        }

        public string Type { get; }
    }
}
