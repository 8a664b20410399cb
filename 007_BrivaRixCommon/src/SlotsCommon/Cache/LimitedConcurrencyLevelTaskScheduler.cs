using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.Cache
{
    /// <summary>
    /// Runs its tasks on the thread pool, at most the given number at a time, in the order they
    /// were queued.
    /// </summary>
    public class LimitedConcurrencyLevelTaskScheduler : TaskScheduler
    {
        private readonly LinkedList<Task> _tasks = new LinkedList<Task>();
        private readonly int _maxConcurrency;
        private int _running;

        public LimitedConcurrencyLevelTaskScheduler(int maxConcurrency)
        {
            _maxConcurrency = maxConcurrency;
        }

        public override int MaximumConcurrencyLevel
        {
            get { return _maxConcurrency; }
        }

        protected override void QueueTask(Task task)
        {
            lock (_tasks)
            {
                _tasks.AddLast(task);
                if (_running == _maxConcurrency)
                {
                    return;
                }

                _running++;
            }

            ThreadPool.UnsafeQueueUserWorkItem(_ => RunQueued(), null);
        }

        /// <summary>
        /// A worker runs queued tasks until none is left.
        /// </summary>
        private void RunQueued()
        {
            while (true)
            {
                Task task;
                lock (_tasks)
                {
                    if (_tasks.Count == 0)
                    {
                        _running--;
                        return;
                    }

                    task = _tasks.First.Value;
                    _tasks.RemoveFirst();
                }

                TryExecuteTask(task);
            }
        }

        /// <summary>
        /// Nothing runs inline, so the limit holds.
        /// </summary>
        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return false;
        }

        protected override bool TryDequeue(Task task)
        {
            lock (_tasks)
            {
                return _tasks.Remove(task);
            }
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            lock (_tasks)
            {
                return _tasks.ToArray();
            }
        }
    }
}
