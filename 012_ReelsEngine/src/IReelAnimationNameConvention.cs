/*
 * Names the icon object, the start state for an animation number, and the stop state.
 */
using Evtero;

namespace ReelsEngine
{
	public interface IReelAnimationNameConvention
	{
		FastString GetIconName (int iconIndex);
		FastString GetStartStateName (int animationNum);
		FastString GetStopStateName ();
	}
}
