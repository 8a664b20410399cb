/*
 * Carries a success flag on top of the purchase stage result base.
 */
namespace BrivaRix.Common.Stages.BuyMachine
{
    public class BuyMachineSubStageResult : BuyProductStageResultBase
    {
        public bool Succeed { get; set; }
    }
}
