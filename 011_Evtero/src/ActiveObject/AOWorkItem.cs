/*
 * A work item pairs a routine with a SyncObject, a one-shot signal built on a ManualResetEvent
 * that starts unset: Wait blocks until Post sets it, then disposes the event.
 */
using System;
using System.Threading;

namespace Evtero.ActiveObject
{
    class WorkItem
    {
        public Action routine;
        public SyncObject syncObj;
    }

    public class SyncObject : IDisposable
    {
        protected ManualResetEvent handle;
        protected bool isDisposed = false;

        public SyncObject()
        {
            handle = new ManualResetEvent(false);
        }

        public void Wait()
        {
            handle.WaitOne();
            handle.Dispose();
        }

        public void Post()
        {
            handle.Set();
        }

        public void Dispose()
        {
            if (!isDisposed)
            {
                isDisposed = true;
                handle.Dispose();
            }
        }
    }
}
