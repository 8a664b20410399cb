/*
 * Forwards Pulsate to FramePulsate subscribers at most once per frame id.
 */
using System;

namespace Evtero
{
	public class ManualFramePulse : IManualFramePulse
	{
		private uint frameUID;
		
		public ManualFramePulse()
		{
		}
		
		public event Action<GameTime> FramePulsate;

		public void Pulsate(uint frameUID, GameTime time)
		{
			if (FramePulsate != null)
			{
				// A call with the same id as the last forwarded frame is dropped; the stored id
				// starts at 0.
				if(frameUID != this.frameUID)
				{
					this.frameUID = frameUID;
					FramePulsate(time);
				}
			}
		}
	}
}
