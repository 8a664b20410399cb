using Slots.Common.Authentication.SocialNetwork;

namespace Slots.Common.Authentication.Flow
{
    /// <summary>
    /// The social login succeeded and the device's guest progress may be merged into it.
    /// </summary>
    public class MergeFlowResult : LoginFlowResult
    {
        public bool MergeLimitReached { get; set; }
        public bool IsMergeAvailable { get; set; }
        public MergeInfo MergeResultInfo { get; set; }
        public SocialNetworkUserInfo SnUserInfo { get; set; }
    }
}
