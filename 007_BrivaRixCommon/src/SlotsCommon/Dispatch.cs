using System;
using System.Threading;
using System.Threading.Tasks;
using Evtero;

namespace Slots.Common
{
    /// <summary>
    /// Runs work on the game thread: at once when called there, else at the game thread's next
    /// frame.
    /// </summary>
    public class Dispatch
    {
        private readonly IThreadEnvironment _gameThread;

        public Dispatch(IThreadEnvironment gameThread)
        {
            _gameThread = gameThread;
        }

        private bool OnGameThread
        {
            get { return Thread.CurrentThread.ManagedThreadId == _gameThread.ManagedThreadID; }
        }

        /// <summary>
        /// Waits until the action has run.
        /// </summary>
        public void ToGameThread(Action action)
        {
            if (OnGameThread)
                action();
            else
                _gameThread.SynchronizationContext.Send(_ => action(), null);
        }

        public T ToGameThread<T>(Func<T> func)
        {
            T result = default(T);
            ToGameThread(() => { result = func(); });
            return result;
        }

        /// <summary>
        /// Completes when the action has run, with its exception if it threw.
        /// </summary>
        public Task ToGameThreadAsync(Action action)
        {
            if (OnGameThread)
            {
                try
                {
                    action();
                    return Task.CompletedTask;
                }
                catch (Exception e)
                {
                    return Task.FromException(e);
                }
            }
            var done = new TaskCompletionSource<bool>();
            _gameThread.SynchronizationContext.Post(_ =>
            {
                try
                {
                    action();
                    done.SetResult(true);
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            }, null);
            return done.Task;
        }
    }
}
