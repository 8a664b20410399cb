/*
 * Runs several interval actions side by side as one action. Begin and End forward to every child,
 * and each Update steps all children and marks the whole as finished only when every child reports
 * IsDone.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Evtero.Actions
{
    public class ParallelAction : AbstractIntervalAction
    {
        bool finished = false;
        AbstractIntervalAction[] list;

        public ParallelAction(IList<AbstractIntervalAction> actions)
        {
            // Duration is the longest child duration; for example, children of 1, 3 and 2 give 3.
            // An empty list leaves it at -1.
            var duration = -1.0f;
            var count = actions.Count;
            list = new AbstractIntervalAction[count];

            for (int i = 0; i < count; i++)
            {
                var action = actions[i];
                list[i] = action;

                if (duration < action.Duration)
                    duration = action.Duration;
            }

            Duration = duration;
        }

        public ParallelAction(params AbstractIntervalAction[] actions)
            : this((IList<AbstractIntervalAction>)actions)
        {
        }

        /// <summary>
        /// Wraps the internal array in a new read-only view on each call; the children in it are
        /// the live instances.
        /// </summary>
        public ReadOnlyCollection<AbstractIntervalAction> ChildActions
        {
            get
            {
                return new ReadOnlyCollection<AbstractIntervalAction>(list);
            }
        }

        public override void Begin()
        {
            base.Begin();
            finished = false;

            var length = list.Length;
            for (int i = 0; i < length; i++)
                list[i].Begin();
        }

        public override void End()
        {
            finished = true;

            var length = list.Length;
            for (int i = 0; i < length; i++)
                list[i].End();

            base.End();
        }

        protected override void Update(float elapsedtime, float lastupdatetime)
        {
            // Starts true and is ANDed with each child's IsDone, so one unfinished child keeps the
            // group running; every child is still stepped in the same pass.
            finished = true;
            var length = list.Length;
            for (int i = 0; i < length; i++)
            {
                var action = list[i];
                action.Step(lastupdatetime);
                finished &= action.IsDone;
            }
        }

        protected override bool Finished()
        {
            return finished;
        }
    }
}
