using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Slots.Common
{
    /// <summary>
    /// Delivers each message to the listeners added for its type, in the order they were added.
    /// A listener of several message types is kept once for each of them.
    /// </summary>
    public class EventAggregator : IEventAggregator, IDisposable
    {
        private static readonly NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        private readonly Dictionary<Type, List<object>> _listeners = new Dictionary<Type, List<object>>();

        public void AddListener(object listener)
        {
            lock (_listeners)
            {
                foreach (var messageType in MessageTypes(listener))
                {
                    List<object> listeners;
                    if (!_listeners.TryGetValue(messageType, out listeners))
                        _listeners[messageType] = listeners = new List<object>();
                    if (!listeners.Contains(listener))
                        listeners.Add(listener);
                }
            }
        }

        public void RemoveListener(object listener)
        {
            lock (_listeners)
            {
                foreach (var messageType in MessageTypes(listener))
                {
                    List<object> listeners;
                    if (_listeners.TryGetValue(messageType, out listeners))
                        listeners.Remove(listener);
                }
            }
        }

        public void SendMessage<T>(T message)
        {
            object[] listeners;
            lock (_listeners)
            {
                List<object> list;
                if (!_listeners.TryGetValue(typeof(T), out list) || list.Count == 0)
                    return;
                // a listener may add or remove listeners while it handles the message
                listeners = list.ToArray();
            }
            Log.Trace("Sending {0} to {1} listener(s)", typeof(T).Name, listeners.Length);
            foreach (IListener<T> listener in listeners)
                listener.Handle(message);
        }

        public void SendMessage<T>() where T : new()
        {
            SendMessage(new T());
        }

        public void SendMessage<T>(T message, Func<Action, Task> marshal)
        {
            marshal(() => SendMessage(message));
        }

        public void Publish<T>(T message)
        {
            SendMessage(message);
        }

        public void Dispose()
        {
            lock (_listeners)
                _listeners.Clear();
        }

        private static IEnumerable<Type> MessageTypes(object listener)
        {
            if (listener == null)
                return Enumerable.Empty<Type>();
            return listener.GetType().GetInterfaces()
                .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IListener<>))
                .Select(i => i.GetGenericArguments()[0]);
        }
    }
}
