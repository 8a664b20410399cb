/*
 * Supplies interval actions for three spin phases: starting, stopping on the shown reels, and
 * afterwards with the winning lines.
 */
using System.Collections.Generic;
using Evtero.Actions;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.SlotBehavior
{
	public interface ISlotBehavior
	{
		AbstractIntervalAction StartSpin();
		AbstractIntervalAction StopSpin(List<List<int>> viewReels);
		AbstractIntervalAction AfterSpin(List<Line> winLines, List<List<int>> viewReels);
	}
}
