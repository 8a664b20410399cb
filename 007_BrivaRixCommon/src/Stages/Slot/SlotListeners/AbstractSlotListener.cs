/*
 * Base for slot listeners, each of which must react to the slot being about to unload.
 */
using Evtero;
using Evtero.Events;
using Plugin.Common.Slot;
using ReelsEngine.BaseGame;
using Slots.Common;


namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
	public abstract class AbstractSlotListener
	{
		public abstract void SlotWillBeUnload();
	}
}
