/*
 * Carries a daily bonus info response and a user's info, both set by the constructor, as the
 * parameters for a stage.
 */
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.UserInfo;

namespace BrivaRix.Common.Stages.Lobby.DailyBonus
{
    public class DailyBonusStageParams : StageParamsBase
    {
        public DailyBonusInfoResponse DailyBonusInfo { get; set; }

        public UserInfo UserInfo { get; set; }

        public DailyBonusStageParams(DailyBonusInfoResponse dailyBonusInfo, UserInfo userInfo)
        {
            DailyBonusInfo = dailyBonusInfo;
            UserInfo = userInfo;
        }
    }
}
