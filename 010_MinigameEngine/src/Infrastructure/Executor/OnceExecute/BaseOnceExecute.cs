/*
 * Base for the one-shot executors: it stores the initial flag and shared-area tag, exposes Done
 * over a private delegate, and blocks Start after Dispose.
 */
using System;

namespace MinigameEngine.Infrastructure.Executor.OnceExecute
{
    internal abstract class BaseOnceExecute : IOnceExecute
    {
        private bool _isDisposed;
        private EventHandler Executed;
        protected BaseOnceExecute(bool isInitial)
        {
            IsInitial = isInitial;
        }

        public event EventHandler Done
        {
            add { Executed += value; }
            remove { Executed -= value; }
        }
        public bool IsInitial { get; private set; }
        /// <summary>
        /// A non-null value keeps the executor alive through MiniGameExecute.CleanUp unless the
        /// cleanup is forced.
        /// </summary>
        public string SharedArea { get; set; }

        public virtual void Dispose()
        {
            // Only marks the executor disposed; Done handlers stay attached.
            _isDisposed = true;
        }
        public void Start()
        {
            if (!_isDisposed)
            {
                InternalStart();
            }
        }

        protected void RaiseDoneEvent()
        {
            if (Executed != null)
                Executed(this, EventArgs.Empty);
        }

        protected abstract void InternalStart();
    }
}
