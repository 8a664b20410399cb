using System;
using System.Threading;

namespace Slots.Common.Network
{
    /// <summary>
    /// Runs an action at most once per interval however often it is fired: the first fire starts
    /// the interval, the action runs (on the given context) when it ends, and fires in between are
    /// folded into that run.
    /// </summary>
    public class Throttler : IDisposable
    {
        private readonly TimeSpan _interval;
        private readonly SynchronizationContext _context;
        private readonly Action _action;
        private readonly Timer _timer;
        private readonly object _sync = new object();
        private bool _pending;
        private bool _disposed;

        public Throttler(TimeSpan interval, SynchronizationContext context, Action action)
        {
            _interval = interval;
            _context = context;
            _action = action;
            _timer = new Timer(OnElapsed);
        }

        public void Fire()
        {
            lock (_sync)
            {
                if (_disposed || _pending)
                {
                    return;
                }

                _pending = true;
                _timer.Change(_interval, Timeout.InfiniteTimeSpan);
            }
        }

        private void OnElapsed(object state)
        {
            lock (_sync)
            {
                if (_disposed)
                {
                    return;
                }

                _pending = false;
            }

            if (_context != null)
            {
                _context.Post(_ => _action(), null);
            }
            else
            {
                _action();
            }
        }

        public void Dispose()
        {
            lock (_sync)
            {
                _disposed = true;
                _timer.Dispose();
            }
        }
    }
}
