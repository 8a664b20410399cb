/*
 * Adds lobby-only operations to ITopPanelController: attaching to a LobbyStage, showing the back
 * and TR buttons, unloading, and changing the TRS icon with a nullable status.
 */
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Stages.Panels;

namespace BrivaRix.Common.Stages.Lobby
{
    public interface ILobbyTopPanelController : ITopPanelController
    {
        void AttachView(LobbyStage lobbyStage);
        void ChangeTrsStatusIcon(TotalRewardStatusType? currentStatus);
        void ShowBackButton();
        void ShowTrButton();
        void Unload();
    }
}
