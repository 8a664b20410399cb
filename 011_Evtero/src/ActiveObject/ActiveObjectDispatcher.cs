/*
 * Runs queued delegates one at a time, in enqueue order, on a single background thread. Callers
 * add work through AddForExecute or AddForExecuteSync; the thread starts on the first addition,
 * and each addition pulses syncObject to wake the worker waiting in Processing. A work item may
 * carry a SyncObject, which is posted and released once its routine has run or thrown. Dispose
 * clears needProcessing, wakes and joins the thread, then posts every sync object still queued
 * without running its routine.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Evtero.ActiveObject
{
    /// <summary>
    /// Диспетчер, реализация IAODispatcher.
    /// Private construnctor, только по средством IAODispatcherCreator`а
    /// </summary>
    public class ActiveObjectDispatcher : IActiveObjectDispatcher, IDisposable
    {
        private ConcurrentQueue<WorkItem> queue;
        private Thread thread;
        private object syncObject = new object();
        private volatile bool needProcessing;
        internal ActiveObjectDispatcher()
        {
            this.queue = new ConcurrentQueue<WorkItem>();
            thread = new Thread(Processing);
            needProcessing = true;
        }
        #region IAODispatcher Members
        /// <summary>
        /// Добавить метод в очередь диспетчера и ожидать его выполнения
        /// </summary>
        /// <param name="routine">Выполняемый метод</param>
        /// <returns></returns>
        public SyncObject AddForExecuteSync(Action routine)
        {
            SyncObject syncObj = new SyncObject();
            // One reference is taken before enqueuing, matching the Release the worker performs
            // after Post; the second is for the returned object.
            syncObj.AddReference();
            AddForExecute(new WorkItem { routine = routine, syncObj = syncObj });
            syncObj.AddReference();
            return syncObj;
        }
        /// <summary>
        /// Переход к выполнению метода диспетчером
        /// </summary>
        /// <param name="routine">выполняемый метод</param>
        public void AddForExecute(Action routine)
        {
            AddForExecute(new WorkItem { routine = routine });
        }
        private void AddForExecute(WorkItem item)
        {
            // The lock stops two callers from both seeing a thread that is not alive and both
            // calling Start.
            lock (syncObject)
            {
                if (!thread.IsAlive)
                    thread.Start();
            }
            queue.Enqueue(item);
            // Pulse must be issued while holding the monitor; a worker that is not yet waiting
            // rechecks queue.IsEmpty under the same lock, so the item is not missed.
            Monitor.Enter(syncObject);
            Monitor.Pulse(syncObject);
            Monitor.Exit(syncObject);

        }

        private void Processing()
        {
            while (needProcessing)
            {
                Monitor.Enter(syncObject);
                // The worker waits only on an empty queue, so a burst of items drains without
                // blocking; a wakeup from Dispose can leave the queue empty, so w may be null.
                if (queue.IsEmpty && needProcessing)
                    Monitor.Wait(syncObject);
                Monitor.Exit(syncObject);
                WorkItem w;
                queue.TryDequeue(out w);
              
                // Exceptions from a routine are swallowed, so one failing item does not stop the
                // loop.
                try
                {
                    if (w != null)
                        w.routine();
                }
                catch
                {
                }
                finally
                {
                    //Если мы хотим синхронизировать результат выполнения - делаем пост
                    if (w != null && w.syncObj != null)
                    {
                        w.syncObj.Post();
                        w.syncObj.Release();
                    }
                }
            }
            
           
        }
        #endregion


        #region IDisposable Members
        /// <summary>
        /// Разрушить занимаемые неуправляеые ресурсы и остановить выполнение internal thread`а
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool isDisposed;
        public bool IsDisposed
        {
            get { return isDisposed; }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                if (disposing)
                {
                    // Free other state (managed objects).
                    needProcessing = false;
                    Monitor.Enter(syncObject);
                    Monitor.Pulse(syncObject);
                    Monitor.Exit(syncObject);
                    if (thread.IsAlive)
                        thread.Join();
                    // Items left after the thread stops are not run, but their sync objects are
                    // still posted and released.
                    WorkItem rest;
                    while (queue.TryDequeue(out rest))
                    {
                        if (rest != null && rest.syncObj != null)
                        {
                            rest.syncObj.Post();
                            rest.syncObj.Release();
                        }
                    }
                }
                isDisposed = true;

            }
        }
        #endregion
    }
}
