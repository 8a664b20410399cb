/*
 * Repeats a callback every step until it returns true. Duration is ignored because Finished is
 * overridden to report only the callback's result.
 */
using System;
using Evtero.Actions;

namespace Evtero
{
	public class ConditionalFuncAction : AbstractIntervalAction
	{
		private bool finished = false;
		
		private Func<float, float, bool> func;
		
		public ConditionalFuncAction (Func<float, float, bool> func)
		{
			this.func = func;
			this.Duration = 0;
		}

		protected override void Update (float elapsedtime, float lastupdatetime)
		{
			if (!finished) {
				bool res = func (elapsedtime, lastupdatetime);
				finished = res;
			}
		}

		public override void Begin()
		{
			base.Begin ();
			finished = false;
		}
		
		public override void End()
		{
			base.End ();
			if (!finished) {
				// Ending early calls the callback once more with a zero delta, after base.End has
				// already raised Done.
				func (elapsedTime, 0);
				finished = true;
			}
		}
		
		protected override bool Finished ()
		{
			return finished;
		}
	}
}
