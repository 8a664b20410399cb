using System;

namespace Evtero.ActiveObject
{
    /// <summary>Runs queued routines one after another on a thread of its own.</summary>
    public interface IActiveObjectDispatcher : IDisposable
    {
        /// <summary>
        /// Queues the routine; the caller waits for it on the returned object and then releases it.
        /// </summary>
        SyncObject AddForExecuteSync(Action routine);

        void AddForExecute(Action routine);
    }
}
