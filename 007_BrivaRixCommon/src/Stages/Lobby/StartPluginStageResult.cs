/*
 * Stage result carrying the game sub-type chosen for starting a plugin; the value remains settable
 * after construction.
 */
using Slots.Common.Lobby.Model.Games;

namespace BrivaRix.Common.Stages.Lobby
{
    internal class StartPluginStageResult : StageResultBase
    {
        public StartPluginStageResult(GameSubType gameInfo)
        {
            GameInfo = gameInfo;
        }

        public GameSubType GameInfo { get; set; }
    }
}
