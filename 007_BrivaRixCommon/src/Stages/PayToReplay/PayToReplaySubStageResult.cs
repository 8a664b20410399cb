
/*
 * Records a pay-to-replay sub-stage outcome as two flags, fixed at construction since both setters
 * are private.
 */
namespace BrivaRix.Common.Stages.PayToReplay
{
    public class PayToReplaySubStageResult : BuyProductStageResultBase
    {
        /// <summary>
        /// Arguments come in the order isError then succeed.
        /// </summary>
        public PayToReplaySubStageResult(bool isError, bool succeed)
        {
            Succeed = succeed;
            IsError = isError;
        }

        public bool Succeed
        {
            get;
            private set;
        }

        public bool IsError
        {
            get;
            private set;
        }
    }
}
