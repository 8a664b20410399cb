/*
 * Carries whether the double-XP purchase succeeded or is pending.
 */
using Slots.Common.Payments;

namespace BrivaRix.Common.Stages.DoubleXp
{
	public class BuyDoubleXpSubStageResult : BuyProductStageResultBase
	{
		public bool Succeed { get; set; }
	}
}
