/*
 * Base for time-driven actions. Begin resets the elapsed time and arms the action. Each Step adds
 * the frame time scaled by TimeScale and calls the subclass Update, and once Finished reports true
 * the action marks itself done and raises Done.
 */
using System;
namespace Evtero.Actions
{
	public abstract class AbstractAction
	{
		public FastString Id;
		public float TimeScale;
		protected float elapsedTime = 0;

		#region events
		public event Action Beginning;
		public event Action Done;
		#endregion

		private bool isDone = true;

		public AbstractAction ()
		{
			TimeScale = 1;
		}

		public float ElapsedTime {
			get {
				return elapsedTime;
			}
		}

		public void Step (float time)
		{
			if (isDone)
				return;

			var newElapsedTime = elapsedTime + time * TimeScale;
			// Update gets the new total and the scaled delta, and elapsedTime is stored only
			// afterwards, so Finished then tests the new total.
			Update (newElapsedTime, time * TimeScale);
			elapsedTime = newElapsedTime;

			if (Finished ()) {
				isDone = true;
				if (Done != null)
					Done ();
			}
		}
		public virtual void Begin ()
		{
			elapsedTime = 0;
			isDone = false;
			if (Beginning != null)
				Beginning ();
		}

		/// <summary>
		/// 	Set action isDone = true and doesn't call Update
		/// </summary>
		public virtual void End ()
		{
			if (!isDone) {

				isDone = true;
				if (Done != null)
					Done ();
			}
		}

		protected abstract void Update (float elapsedtime, float lastupdatetime);

		protected abstract bool Finished ();

		public bool IsDone {
			get {
				// This can report true before Step has set the flag, because it asks Finished
				// directly.
				if (!isDone) {
					return Finished();
				}
				return isDone;
			}
		}
	}
}
