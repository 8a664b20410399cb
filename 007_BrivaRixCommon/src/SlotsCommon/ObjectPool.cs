using System;
using System.Collections.Generic;

namespace Slots.Common
{
    /// <summary>
    /// Keeps up to a number of made objects for reuse: TakeOne hands out a kept one, or makes a new
    /// one; Return keeps it again, or disposes it when the pool is full.
    /// </summary>
    public class ObjectPool<T> : IDisposable where T : class
    {
        private readonly Func<T> _factory;
        private readonly int _size;
        private readonly Stack<T> _items = new Stack<T>();

        public ObjectPool(Func<T> factory, int size)
        {
            _factory = factory;
            _size = size;
        }

        public T TakeOne()
        {
            lock (_items)
            {
                if (_items.Count > 0)
                {
                    return _items.Pop();
                }
            }
            return _factory();
        }

        public void Return(T item)
        {
            lock (_items)
            {
                if (_items.Count < _size)
                {
                    _items.Push(item);
                    return;
                }
            }
            var disposable = item as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        /// <summary>
        /// Disposes the objects kept; those handed out are their takers'.
        /// </summary>
        public void Dispose()
        {
            lock (_items)
            {
                while (_items.Count > 0)
                {
                    var disposable = _items.Pop() as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
        }
    }
}
