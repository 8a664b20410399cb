/*
 * Maps each reward status to the lowercase state name that popups post to their label's state
 * machine, for example RoyalDiamond to "royal_diamond".
 */
using BrivaRix.Common.Managers.TotalReward;

namespace BrivaRix.Common.Screens.Popups.TotalRewardSocial
{
    public static class TotalRewardStatusToStateConverter
    {
        public static string ToStateString(this TotalRewardStatusType status)
        {
            switch (status)
            {
                case TotalRewardStatusType.Bronze:
                    return "bronze";
                case TotalRewardStatusType.Silver:
                    return "silver";
                case TotalRewardStatusType.Gold:
                    return "gold";
                case TotalRewardStatusType.Platinum:
                    return "platinum";
                case TotalRewardStatusType.Diamond:
                    return "diamond";
                case TotalRewardStatusType.RoyalDiamond:
                    return "royal_diamond";
                // Any other value, such as an integer cast to the enum outside the six named
                // cases, throws instead of returning a default state.
                default:
                    throw new System.ArgumentOutOfRangeException("status");
            }
        }
    }
}
