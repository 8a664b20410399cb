/*
 * Serializes work items so that only one is handled at a time. Proceed(item) returns the item when
 * idle and queues it when busy. The parameterless Proceed, called once the current item is done,
 * returns the next queued item or marks the manager idle. Setting IsStop makes both return null
 * without changing any state.
 */
using System.Collections.Generic;

namespace MinigameEngine.Core.Helpers
{
    public class QueueManager<T> where T : class
    {
        private readonly Queue<T> _queue = new Queue<T>();

        public bool IsStop { get; set; }

        public bool IsBusy { get; private set; }

        public T Proceed(T item)
        {
            if (IsStop) return null;
            if (IsBusy)
            {
                _queue.Enqueue(item);
                return null;
            }
            IsBusy = true;
            return item;
        }

        public T Proceed()
        {
            if (IsStop) return null;
            if (_queue.Count > 0)
            {
                IsBusy = true;
                return _queue.Dequeue();
            }
            IsBusy = false;
            return null;
        }

        public void Enqueue(T item)
        {
            _queue.Enqueue(item);
        }

        public void Enqueue(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Enqueue(item);
            }
        }

        public void Clear()
        {
            _queue.Clear();
            IsBusy = false;
        }
    }
}
