using System;
using System.Threading;

namespace Slots.Common
{
    /// <summary>
    /// Runs an action when disposed, once however often it is disposed.
    /// </summary>
    public class DisposableSource : IDisposable
    {
        private Action _dispose;

        public DisposableSource(Action dispose)
        {
            _dispose = dispose;
        }

        public void Dispose()
        {
            var dispose = Interlocked.Exchange(ref _dispose, null);
            if (dispose != null)
            {
                dispose();
            }
        }
    }
}
