/*
 * Interval action with no effect of its own that reports timing to TimeChanged subscribers: Begin
 * raises it with (0, 0) before the base Begin, and each Update forwards both time arguments.
 */
using System;

namespace Evtero.Actions
{
    public class EmptyAction : AbstractIntervalAction
    {
        public event Action<float, float> TimeChanged;

        public EmptyAction()
        {
        }

        public override void Begin()
        {
            if (TimeChanged != null)
                TimeChanged(0, 0);

            base.Begin();
        }

        protected override void Update(float elapsedtime, float lastupdatetime)
        {
            if (TimeChanged != null)
                TimeChanged(elapsedtime, lastupdatetime);
        }
    }
}
