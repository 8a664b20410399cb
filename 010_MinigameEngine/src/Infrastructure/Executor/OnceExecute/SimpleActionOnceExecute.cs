/*
 * Runs a plain delegate once on Start and, if initial, raises Done at once in the same call;
 * Dispose drops the delegate.
 */
using System;

namespace MinigameEngine.Infrastructure.Executor.OnceExecute
{
    internal class SimpleActionOnceExecute : BaseOnceExecute
    {
        private Action _action;

        public SimpleActionOnceExecute(Action action, bool isInitial) : base(isInitial)
        {
            _action = action;
        }

        protected override void InternalStart()
        {
            if (_action != null)
            {
                _action();
            }

            if (IsInitial)
            {
                RaiseDoneEvent();
            }
        }

        public override void Dispose()
        {
            _action = null;
            base.Dispose();
        }
    }
}
