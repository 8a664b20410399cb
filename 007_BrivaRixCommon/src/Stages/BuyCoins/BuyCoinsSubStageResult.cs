/*
 * Purchase result that adds a long Amount to the common buy-product result fields.
 */
namespace BrivaRix.Common.Stages.BuyCoins
{
    public class BuyCoinsSubStageResult : BuyProductStageResultBase
    {
        public long Amount { get; set; }
    }
}
