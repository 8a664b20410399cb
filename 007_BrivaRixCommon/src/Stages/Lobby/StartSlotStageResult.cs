/*
 * Stage result carrying the game sub-type chosen for starting a slot; the value remains settable
 * after construction.
 */
using Slots.Common.Lobby.Model.Games;

namespace BrivaRix.Common.Stages.Lobby
{
    internal class StartSlotStageResult : StageResultBase
    {
        public StartSlotStageResult(GameSubType gameInfo)
        {
            GameInfo = gameInfo;
        }

        public GameSubType GameInfo { get; set; }
    }
}
