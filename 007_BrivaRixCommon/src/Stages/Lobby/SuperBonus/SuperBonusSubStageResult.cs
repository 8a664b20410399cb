/*
 * Result type for a super bonus sub-stage, holding a success flag, a bonus amount, and share and
 * reload flags.
 */
namespace BrivaRix.Common.Stages.Lobby.SuperBonus
{
    public class SuperBonusSubStageResult : StageResultWithException
    {
        public bool Success { get; set; }
        public long BonusAmount { get; set; }
        public bool ShareInSocialNetwork { get; set; }
        public bool ShouldReload { get; set; }
    }
}
