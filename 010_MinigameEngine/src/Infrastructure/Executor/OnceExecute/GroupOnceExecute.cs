/*
 * Treats a list of child executors as one. Start starts every child, and Done is raised after all
 * children or only the first child report Done, depending on GroupWaitType. Dispose unsubscribes,
 * disposes and removes every child.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MinigameEngine.Infrastructure.Executor.OnceExecute
{
    internal class GroupOnceExecute : BaseOnceExecute
    {
        private readonly List<IOnceExecute> _executes;
        private int _count;
        private readonly GroupWaitType _waitType;

        public GroupOnceExecute(List<IOnceExecute> executes, bool isInitial, GroupWaitType type = GroupWaitType.All) : base(isInitial)
        {
            _executes = executes;
            _waitType = type;
            // Counts the Done events still awaited: the child count for All, one for First. For
            // example, All over three children raises Done on the third.
            _count = _waitType == GroupWaitType.All ? executes.Count : 1;
        }

        protected override void InternalStart()
        {
            if (_waitType == GroupWaitType.First)
            {
                // In First mode the first child is watched even when the group is not initial.
                Subscribe(_executes.First(), true);
            }

            for (var i = 0; i < _executes.Count; i++)
            {
                var execute = _executes[i];
                // In All mode children are watched only when the group is initial, so a
                // non-initial All group never raises Done.
                if (IsInitial && _waitType != GroupWaitType.First)
                {
                    Subscribe(execute, true);
                }

                execute.Start();
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            foreach (var execute in _executes)
            {
                Subscribe(execute, false);
                execute.Dispose();
            }
            _executes.Clear();
        }

        private void OnOnceDone(object sender, EventArgs e)
        {
            _count--;
            // The sender is unsubscribed, so a repeated Done from the same child is counted once.
            Subscribe(sender as IOnceExecute, false);
            if (_count == 0)
            {
                RaiseDoneEvent();
            }
        }

        private void Subscribe(IOnceExecute execute, bool subscribe)
        {
            if (execute == null)
            {
                return;
            }
            if (subscribe)
            {
                execute.Done += OnOnceDone;
            }
            else
            {
                execute.Done -= OnOnceDone;
            }
        }
    }
}
