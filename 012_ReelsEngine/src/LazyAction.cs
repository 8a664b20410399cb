/*
 * Puts off building an inner interval action until Begin. After that it passes updates, End and
 * the done state on to the inner action. Begin must run first, because the inner action is null
 * until then.
 */
using System;

using Evtero.Actions;

namespace ReelsEngine
{
    public class LazyAction : AbstractIntervalAction
    {
        private Func<AbstractIntervalAction> actionFactory;

        private AbstractIntervalAction action;

        public LazyAction(Func<AbstractIntervalAction> actionFactory)
        {
            this.actionFactory = actionFactory;
        }

        public override void Begin()
        {
            base.Begin();

            // Each Begin calls the factory again, so every run gets a new inner action.
            action = actionFactory();
            action.Begin();
        }

        public override void End()
        {
            action.End();
            base.End();
        }


        protected override void Update(float elapsedtime, float lastupdatetime)
        {
            // The inner action is stepped with lastupdatetime, and elapsedtime is not used.
            action.Step(lastupdatetime);
        }

        protected override bool Finished()
        {
            return action.IsDone;
        }
    }
}
