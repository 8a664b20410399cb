/*
 * Loops a child action for a fixed Duration given by the caller, restarting it with Begin every
 * time it reports IsDone and raising Loop with the running count. It has no Finished override of
 * its own.
 */
using System;

namespace Evtero.Actions
{
    public class TimedAction : AbstractIntervalAction
    {
        AbstractIntervalAction action;
        uint iteration = 0;

        public TimedAction(AbstractIntervalAction action, float time)
        {
            this.action = action;
            this.Duration = time;
        }

        public uint Iteration
        {
            get { return iteration; }
        }

        public override void Begin()
        {
            base.Begin();
            iteration = 0;
            action.Begin();
        }

        public override void End()
        {
            action.End();
            base.End();
        }

        public event Action<uint> Loop;

        protected override void Update(float elapsedtime, float lastupdatetime)
        {
            action.Step(lastupdatetime);

            if (action.IsDone)
            {
                iteration++;
                action.Begin();

                if (Loop != null)
                    Loop(Iteration);
            }
        }
    }
}
