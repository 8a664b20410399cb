/*
 * Defines the lobby screen: game and contest lists, golden room entry and exit, scrolling,
 * per-game download progress, and click, long-tap, mode and back events.
 */
using System;
using System.Collections.Generic;
using Evtero;
using Evtero.Scene;
using Slots.Common.Lobby.Model.Contests.Response;

namespace BrivaRix.Common.Screens.Lobby
{
    public interface ILobbyScreen : IScreen
    {
        void AddDownloadIcon(SceneObject icon);

        /// <summary>
        /// The download overlay, start-downloading and finish-downloading calls each come as an int
        /// overload and an int[] overload, for one game or many at once.
        /// </summary>
        void AddDownloadIconOverlay(int gameSubTypeId);

        void AddDownloadIconOverlay(int[] gameSubTypeIds);

        void BlinkContestButton(bool blinking);

        void ClearContests();

        void DisplayLevelLimitationForGoldenRoom(int levelUnlock);

        void EnterGoldenRoom(bool usingTransitions = true);

        void ExitFromGoldenRoom(bool usingTransitions = true);

        bool FeaturedMachineSupported { get; }

        void FinishDownloading(int gameSubTypeId);

        void FinishDownloading(int[] gameSubTypeIds);

        void GoToFreeSpinsState();

        /// <summary>
        /// Both arguments are optional, defaulting to an empty marketing area type and
        /// LobbyMode.Default.
        /// </summary>
        void Init(string marketingAreaType = "", LobbyMode lobbyMode = LobbyMode.Default);

        bool IsInGoldenRoom { get; }

        SceneObject MarketingAreaHolder { get; }

        LobbyMode Mode { get; }

        float ScrollOffset { get; set; }

        void RemoveDownloadIconOverlay(int gameSubTypeId);

        void RemoveDownloadIconOverlay(int[] gameSubTypeIds);

        void Reset();

        void ScrollToContests(bool withAnimation);

        void ScrollToGames();

        void SetFeaturedMachine(SpriteSceneObject sprite);

        void SetProgress(int gameSubTypeId, float progress);

        void StartDownloading(int gameSubTypeId);

        void StartDownloading(int[] gameSubTypeIds);

        void Update(GameTime time);

        void UpdateContests(List<ContestUserListDto> contests, bool isStandalone);

        event Action<int, GameIconLocation> GameClicked;

        event Action<int, GameIconLocation> GameLongTap;

        event Action GoldenRoomClicked;

        event Action<LobbyMode, LobbyMode> ModeChanged;

        /// <summary>
        /// A Func&lt;bool&gt; event returns only the last subscriber's result when invoked, so with
        /// several handlers the earlier answers are dropped.
        /// </summary>
        event Func<bool> OnBackRequested;
    }

    /// <summary>
    /// Default is 0, so an unset LobbyMode is Default.
    /// </summary>
    public enum LobbyMode
    {
        Default,
        FreeSpin
    }
}
