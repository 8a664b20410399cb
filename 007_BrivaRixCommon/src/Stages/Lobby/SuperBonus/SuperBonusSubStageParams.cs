/*
 * Parameter object for a super bonus sub-stage. It carries the bonus info response, optional spin
 * result bonus info, and recovery and respin flags.
 */
using Slots.Common.Lobby.Model.Bonus;

namespace BrivaRix.Common.Stages.Lobby.SuperBonus
{
    public class SuperBonusSubStageParams : StageParamsBase
    {
        public SuperBonusInfoResponse SuperBonusInfo { get; set; }
        public SpinResultSuperBonusInfo SpinResultSBRInfo { get; set; }
        public bool IsRecovery { get; private set; }
        public bool IsRespin { get; private set; }

        /// <summary>
        /// Only the bonus info is required. Spin result info defaults to null and both flags
        /// default to false. The flags cannot change after construction because their setters are
        /// private.
        /// </summary>
        public SuperBonusSubStageParams(
            SuperBonusInfoResponse superBonusInfo,
            SpinResultSuperBonusInfo spinResultSBRInfo = null,
            bool recovery = false,
            bool isRespin = false)
        {
            SuperBonusInfo = superBonusInfo;
            SpinResultSBRInfo = spinResultSBRInfo;
            IsRecovery = recovery;
            IsRespin = isRespin;
        }
    }
}
