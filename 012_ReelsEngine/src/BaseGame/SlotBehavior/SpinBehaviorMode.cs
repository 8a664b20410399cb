/*
 * Enumerates spin kinds, and normal versus expanding wild behaviour.
 */
namespace ReelsEngine.BaseGame.SlotBehavior
{
	public enum SpinBehaviorMode
	{
		Regular,
		Free,
		Scatter,
		Bonus,
		ReSpin		
	}

	public enum WildBehaviorMode
	{
		NormalWild,
		ExpandingWild
	}
}
