/*
 * Stage result that returns from a plugin to the lobby, carrying a LobbyScrollLocation and a
 * GoldenRoom flag.
 */
using BrivaRix.Common.Stages.Lobby;

namespace BrivaRix.Common.Stages.Plugin
{
    internal class BackToLobbyPluginStageResult : StageResultBase
    {
        public LobbyScrollLocation Scroll { get; set; }
        public bool GoldenRoom { get; set; }
    }
}
