using System.Collections.Generic;
using System.Linq;

namespace Slots.Common.Analytics.EventStreaming
{
    /// <summary>
    /// An event for the event stream: its name and its named arguments, in the order added.
    /// </summary>
    public class EventInfo
    {
        private readonly List<KeyValuePair<string, string>> _arguments = new List<KeyValuePair<string, string>>();

        public EventInfo(string eventName)
        {
            EventName = eventName;
        }

        public string EventName { get; private set; }

        public IEnumerable<KeyValuePair<string, string>> Arguments
        {
            get { return _arguments; }
        }

        /// <summary>
        /// When true, the stream sends an event of this name once only.
        /// </summary>
        public bool UniqueEvent { get; protected set; }

        protected void AddArgument(string value, string name)
        {
            _arguments.Add(new KeyValuePair<string, string>(name, value));
        }

        /// <summary>
        /// The arguments as name=value pairs joined by '&amp;', e.g. "info=Gift pick window".
        /// </summary>
        public override string ToString()
        {
            return string.Join("&", _arguments.Select(a => a.Key + "=" + a.Value));
        }
    }
}
