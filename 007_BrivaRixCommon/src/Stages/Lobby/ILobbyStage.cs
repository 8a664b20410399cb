/*
 * Defines the internal lobby stage: daily bonus, game and in-app reloads, managers, popups, resume
 * and per-frame update. Only code in its assembly can use it.
 */
using Evtero;
using BrivaRix.Common.Screens;
using System.Threading.Tasks;

namespace BrivaRix.Common.Stages.Lobby
{
    internal interface ILobbyStage
    {
        Task ProcessDailyBonus();
        void ReloadGames();
        void ReloadInApps();
        ReloginTarget ReloginTarget { get; }
        void Resume();
        void RunMachineManager();
        void RunSpecialAssetsManager();
        IViewContext Screen { get; }
        void SetIsBackToLobby();
        void ShowKeepFavoriteGamesPopup();
        Task ShowTrsPopups();
        void Update(GameTime time);
        void UpdateEmailPermission(string obj);
    }
}
