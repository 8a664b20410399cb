namespace Slots.Common.Analytics.EventStreaming
{
    public class FacebookEvent : EventInfo
    {
        public FacebookEvent(FacebookEvents eventName)
            : base(eventName.ToString())
        {
        }

        public FacebookEvent info(string value)
        {
            AddArgument(value, "info");
            return this;
        }
    }
}
