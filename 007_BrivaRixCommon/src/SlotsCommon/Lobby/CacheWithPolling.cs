using System;
using System.Threading.Tasks;
using NLog;

namespace Slots.Common.Lobby
{
    /// <summary>
    /// Holds what its loader last loaded and loads again once the interval has passed: when the
    /// items are asked for, or in the background on a tick. A failed load leaves the items as they
    /// were; asking for them tries again at once, a tick only after another interval.
    /// </summary>
    public class CacheWithPolling
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly TimeSpan _interval;
        private readonly object _lock = new object();
        private Func<Task<object>> _loader;
        private Task<object> _loading;
        private object _items;
        private bool _loaded;
        private DateTime _loadedAt;
        private DateTime _tickedAt;

        public CacheWithPolling(TimeSpan interval)
        {
            _interval = interval;
        }

        /// <summary>
        /// Raised with the items after each load.
        /// </summary>
        public event Action<object> Updated = delegate { };

        public void SetLoaderFunc<T>(Func<Task<T>> loader)
        {
            _loader = async () => await loader();
            Reset();
        }

        /// <summary>
        /// The items, loaded first when there are none yet or they are older than the interval; a
        /// load already running is waited for.
        /// </summary>
        public async Task<T> GetItemsAsync<T>()
        {
            Task<object> loading;
            lock (_lock)
            {
                if (IsFresh(DateTime.UtcNow))
                {
                    return (T)_items;
                }

                loading = _loading;
            }

            return (T)await (loading ?? Load());
        }

        public Task ForceReload()
        {
            return Load();
        }

        /// <summary>
        /// Starts a load in the background when one is due; call it every frame.
        /// </summary>
        public void HandleTick()
        {
            lock (_lock)
            {
                var now = DateTime.UtcNow;
                if (_loading != null || IsFresh(now) || now - _tickedAt < _interval)
                {
                    return;
                }

                _tickedAt = now;
            }

            Load().ContinueWith(t => Log.ErrorException("Polling load failed", t.Exception), TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Drops the items, so the next request or tick loads them.
        /// </summary>
        public void Reset()
        {
            lock (_lock)
            {
                _items = null;
                _loaded = false;
                _tickedAt = DateTime.MinValue;
            }
        }

        private bool IsFresh(DateTime now)
        {
            return _loaded && now - _loadedAt < _interval;
        }

        private Task<object> Load()
        {
            var loading = LoadAsync();
            lock (_lock)
            {
                _loading = loading;
            }

            loading.ContinueWith(t =>
            {
                lock (_lock)
                {
                    if (_loading == t)
                    {
                        _loading = null;
                    }
                }
            }, TaskContinuationOptions.ExecuteSynchronously);
            return loading;
        }

        private async Task<object> LoadAsync()
        {
            var items = await _loader();
            lock (_lock)
            {
                _items = items;
                _loaded = true;
                _loadedAt = DateTime.UtcNow;
            }

            Updated(items);
            return items;
        }
    }
}
