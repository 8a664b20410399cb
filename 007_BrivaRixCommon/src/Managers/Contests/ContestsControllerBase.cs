using System;
using System.Linq;
using System.Threading;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Managers.Plugins;
using BrivaRix.Common.Screens;
using Evtero;
using Slots.Common;
using Slots.Common.DeviceInfo;
using Slots.Common.Helpers;
using Slots.Common.Lobby.Model.Contests.Response;

namespace BrivaRix.Common.Managers.Contests
{
    /// <summary>
    /// What the lobby's and the game's contest controllers share: the contests manager is kept
    /// updated each frame, and when a contest the player took part in finishes, its result popup
    /// shows over the controller's view, from which the player can share a win or ask for a new
    /// contest.
    /// </summary>
    public abstract class ContestsControllerBase : IDisposable
    {
        protected readonly IContestsManager _contestsManager;
        protected readonly IGameSession _gameSession;
        protected readonly IScreenFactory _screenFactory;

        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        protected ContestsControllerBase(IContestsManager contestsManager, IGameSession gameSession, IScreenFactory screenFactory,
            PluginsManager pluginsManager, IDeviceInfo deviceInfo, IFeaturesChecker featuresChecker)
        {
            _contestsManager = contestsManager;
            _gameSession = gameSession;
            _screenFactory = screenFactory;
            PluginsManager = pluginsManager;

            _contestsManager.ContestFinished += OnContestFinished;
        }

        public event Action PlayNewContest = delegate { };

        /// <summary>
        /// The game whose contest win the player wants to share.
        /// </summary>
        public event Action<int> ShareWin = delegate { };

        protected abstract IViewContext ViewContext { get; }

        protected PluginsManager PluginsManager { get; private set; }

        /// <summary>
        /// Cancelled when the controller is disposed.
        /// </summary>
        protected CancellationToken CancellationToken
        {
            get { return _cancellationTokenSource.Token; }
        }

        protected bool ContestsEnabled
        {
            get { return _contestsManager.IsEnabled; }
        }

        public virtual void Update(GameTime time)
        {
            _contestsManager.Update(time);
        }

        protected void FirePlayNewContest()
        {
            PlayNewContest();
        }

        protected void FireShareWin(int gameSubTypeId)
        {
            ShareWin(gameSubTypeId);
        }

        /// <summary>
        /// A prize gives the win popup, which can share the win or start a new contest; no prize
        /// gives the rank popup, which can start a new contest. Ranks are shown from 1.
        /// </summary>
        protected virtual async void OnContestFinished(int contestId, ContestInfoResponseDto contestInfoResponseDto, WinningHistoryItemDto winningHistoryItemDto)
        {
            try
            {
                var name = contestInfoResponseDto.clientContestInfoDto.name;
                if (winningHistoryItemDto != null && winningHistoryItemDto.prize > 0)
                {
                    var popup = await _screenFactory.ContestFinishedWinPopup().WithCancellation(CancellationToken);
                    popup.SetData(name, winningHistoryItemDto.rank + 1, (long)winningHistoryItemDto.prize);
                    var result = await ViewContext.ShowModal(popup, CancellationToken);
                    if (result == null)
                    {
                        return;
                    }
                    if (result.Share)
                    {
                        var gameSubTypeId = winningHistoryItemDto.gameSubType.FirstOrDefault(PluginsManager.IsGameSupported);
                        if (gameSubTypeId != 0)
                        {
                            FireShareWin(gameSubTypeId);
                        }
                    }
                    if (result.PlayNewContest)
                    {
                        FirePlayNewContest();
                    }
                }
                else
                {
                    var popup = await _screenFactory.ContestFinishedPopup().WithCancellation(CancellationToken);
                    popup.SetData(name, contestInfoResponseDto.userInfoDto != null ? contestInfoResponseDto.userInfoDto.rank + 1 : 0);
                    if (await ViewContext.ShowModal(popup, CancellationToken) == Screens.Popups.Contests.ContestFinishedPopupResult.PlayNewContest)
                    {
                        FirePlayNewContest();
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        public virtual void Dispose()
        {
            _contestsManager.ContestFinished -= OnContestFinished;
            _cancellationTokenSource.Cancel();
        }
    }
}
