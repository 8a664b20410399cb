/*
 * Adds a Duration. The action finishes once elapsed time reaches it, and a negative Duration never
 * finishes.
 */
using OpenTK;

namespace Evtero.Actions
{
	public abstract class AbstractIntervalAction : AbstractAction
	{
		public float Duration;

		protected override bool Finished ()
		{
			return Duration >= 0 && elapsedTime >= Duration;
		}

		public AbstractIntervalAction WithDuration (float duration)
		{
			Duration = duration;
			return this;
		}
	}
}
