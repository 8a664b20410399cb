namespace BrivaRix.Common.Stages
{
    public class StageResultBase
    {
        /// <summary>
        /// Shared instance for stages that report no result data.
        /// </summary>
        public static readonly StageResultBase Empty = new StageResultBase();
    }


    /// <summary>
    /// Result shape shared by stages that sell a product for real money.
    /// </summary>
    public class BuyProductStageResultBase : StageResultBase
    {
        public bool IsFirstPurchase { get; set; }

        // Needed only for the case when player was removed from Marketplace while he was on lobby and then buys a machine
        public bool GoldenRoomRequested { get; set; }
    }
}
