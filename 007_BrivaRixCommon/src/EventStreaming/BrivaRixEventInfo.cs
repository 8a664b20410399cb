/*
 * Builds an analytics event named by a BrivaRixEventNames value; each fluent method adds one named
 * argument and returns the same instance so calls can be chained.
 */
using System.Globalization;
using Slots.Common.Analytics.EventStreaming;

namespace BrivaRix.Common.EventStreaming
{
    public class BrivaRixEventInfo : EventInfo
    {
        public BrivaRixEventInfo(BrivaRixEventNames eventName)
            : base(eventName.ToString()) { }

        public BrivaRixEventInfo number_of_dialogs(int count)
        {
            // Invariant culture keeps the count's digit format the same on every device locale.
            AddArgument(count.ToString(CultureInfo.InvariantCulture), "number_of_dialogs");
            return this;
        }

        public BrivaRixEventInfo info(string value)
        {
            AddArgument(value, "info");
            return this;
        }
    }
}
