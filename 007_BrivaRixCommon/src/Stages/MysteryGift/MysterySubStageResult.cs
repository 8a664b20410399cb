/*
 * Carries whether the mystery gift sub-stage collected its bonus.
 */
namespace BrivaRix.Common.Stages.MysteryGift
{
    public class MysterySubStageResult : StageResultBase
    {
        public bool Succeed { get; set; }

        public MysterySubStageResult() { }
    }
}
