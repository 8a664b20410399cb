/*
 * Zero-length action that runs a delegate once per run: the first Update after Begin calls it, and
 * End calls it instead if no Update has and doActionOnEnd is set.
 */
using System;

namespace Evtero.Actions
{
    public class FuncAction : AbstractIntervalAction
    {
        /// <summary>
        /// True once the delegate has run in the current run; Finished reports it, and Begin resets
        /// it so the action can be replayed.
        /// </summary>
        bool finished = false;
        private Action action;
        private bool doActionOnEnd;

        public FuncAction(Action action, bool doActionOnEnd = true)
        {
            this.action = action;
            this.Duration = 0;
            this.doActionOnEnd = doActionOnEnd;
        }

        protected override void Update(float elapsedtime, float lastupdatetime)
        {
            if (!finished)
            {
                finished = true;
                action();
            }
        }

        public override void Begin()
        {
            base.Begin();
            finished = false;
        }

        public override void End()
        {
            base.End();

            if (!finished && doActionOnEnd)
            {
                finished = true;
                action();
            }
        }

        protected override bool Finished()
        {
            return finished;
        }
    }
}
