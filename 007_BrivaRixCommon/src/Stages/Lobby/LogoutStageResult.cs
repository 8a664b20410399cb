/*
 * Result a lobby stage returns on logout. It carries the mode to reopen the pre-lobby stage in and
 * the relogin target, both settable after construction.
 */
using BrivaRix.Common.Stages.PreLobby;

namespace BrivaRix.Common.Stages.Lobby
{
    internal class LogoutStageResult : StageResultBase
    {
        public LogoutStageResult(PreLobbyStageParams.OpenMode preLobbyMode, ReloginTarget reloginTarget)
        {
            PreLobbyMode = preLobbyMode;
            ReloginTarget = reloginTarget;
        }

        public PreLobbyStageParams.OpenMode PreLobbyMode { get; set; }

        public ReloginTarget ReloginTarget { get; set; }
    }
}
