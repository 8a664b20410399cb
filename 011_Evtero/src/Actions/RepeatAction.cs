/*
 * Replays one child action a set number of times, restarting it with Begin each time it reports
 * IsDone and raising Loop with the new count; zero iterations means it repeats without end.
 */
using System;

namespace Evtero.Actions
{
    public class RepeatAction : AbstractIntervalAction
    {
        AbstractIntervalAction action;
        uint iteration = 0;
        uint totalIterations = 0;
        bool isDone = false;

        public RepeatAction(AbstractIntervalAction action)
            :this(action,0)
        {
        }

        public RepeatAction(AbstractIntervalAction action, uint Iterations)
        {
            this.action = action;
            totalIterations = Iterations;
            // Total length is the child's duration times the count, so an endless repeat (0)
            // reports a Duration of 0.
            Duration = action.Duration * totalIterations;
        }

        public uint Iteration
        {
            get { return iteration; }
        }

        public override void Begin()
        {
            base.Begin();
            iteration = 0;
            isDone = false;
            action.Begin();
        }

        public override void End()
        {
            isDone = true;
            action.End();
            base.End();
        }

        public event Action<uint> Loop;

        protected override void Update(float elapsedtime, float lastupdatetime)
        {
            action.Step(lastupdatetime);

            if (action.IsDone)
            {
                // Example with 3 iterations: the first two completions raise the count to 1 and 2
                // and restart the child; the third raises it to 3 and sets isDone instead. With 0,
                // the count never equals the target, so it keeps restarting.
                if (iteration < totalIterations || totalIterations == 0)
                    iteration++;


                if (iteration != totalIterations)
                {
                    action.Begin();
                    if (Loop != null)
                        Loop(this.Iteration);
                }
                else
                    isDone = true;
            }
        }

        protected override bool Finished()
        {
            return isDone;
        }
    }
}
