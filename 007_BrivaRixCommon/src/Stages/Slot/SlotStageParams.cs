/*
 * Carries the chosen GameSubType into a slot stage; it can still be replaced after construction.
 */
using Slots.Common.Lobby.Model.Games;

namespace BrivaRix.Common.Stages.Slot
{
    public class SlotStageParams : StageParamsBase
    {
        public GameSubType GameInfo { get; set; }

        public SlotStageParams(GameSubType gameInfo)
        {
            GameInfo = gameInfo;
        }
    }
}
