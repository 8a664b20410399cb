using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Managers.Plugins;
using BrivaRix.Common.Screens;
using Evtero;
using NLog;
using Slots.Common;
using Slots.Common.DeviceInfo;
using Slots.Common.Lobby.Model.Contests.Response;

namespace BrivaRix.Common.Managers.Contests
{
    /// <summary>
    /// What the lobby's and a machine's contest controllers share: the contests manager ticking,
    /// and, when a contest the player took part in ends, the popup with the player's rank (and the
    /// prize, which can be shared), whose choices are raised as PlayNewContest and ShareWin.
    /// </summary>
    public abstract class ContestsControllerBase : IDisposable
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        protected readonly IContestsManager _contestsManager;
        protected readonly IGameSession _gameSession;
        protected readonly IScreenFactory _screenFactory;
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// The player chose to play another contest.
        /// </summary>
        public event Action PlayNewContest = delegate { };

        /// <summary>
        /// The player chose to share a contest win; the argument is the machine's game sub type.
        /// </summary>
        public event Action<int> ShareWin = delegate { };

        protected ContestsControllerBase(IContestsManager contestsManager, IGameSession gameSession, IScreenFactory screenFactory,
            PluginsManager pluginsManager, IDeviceInfo deviceInfo, FeaturesChecker.IFeaturesChecker featuresChecker)
        {
            _contestsManager = contestsManager;
            _gameSession = gameSession;
            _screenFactory = screenFactory;
            PluginsManager = pluginsManager;
            _contestsManager.ContestFinished += OnContestFinished;
        }

        protected PluginsManager PluginsManager { get; private set; }

        /// <summary>
        /// Whether the player can take part in contests now.
        /// </summary>
        protected bool ContestsEnabled
        {
            get { return _contestsManager.IsEnabled; }
        }

        /// <summary>
        /// Cancelled when the controller is disposed.
        /// </summary>
        protected CancellationToken CancellationToken
        {
            get { return _cancellationTokenSource.Token; }
        }

        /// <summary>
        /// Where the controller shows its popups.
        /// </summary>
        protected abstract IViewContext ViewContext { get; }

        public virtual void Update(GameTime time)
        {
            _contestsManager.Update(time);
        }

        /// <summary>
        /// Fetches the contests again.
        /// </summary>
        public Task ReloadAsync()
        {
            return _contestsManager.UpdateAsync();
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
        /// A contest the player took part in has its results: shows them.
        /// </summary>
        protected virtual void OnContestFinished(int contestId, ContestInfoResponseDto contestInfoResponseDto, WinningHistoryItemDto winningHistoryItemDto)
        {
            ShowContestFinished(contestInfoResponseDto, winningHistoryItemDto);
        }

        private async void ShowContestFinished(ContestInfoResponseDto contestInfo, WinningHistoryItemDto winning)
        {
            var viewContext = ViewContext;
            if (viewContext == null || contestInfo == null || contestInfo.clientContestInfoDto == null || contestInfo.userInfoDto == null)
            {
                return;
            }
            var name = contestInfo.clientContestInfoDto.name;
            // Ranks come 0-based and are shown from 1.
            var rank = contestInfo.userInfoDto.rank + 1;
            try
            {
                if (winning != null && winning.prize > 0)
                {
                    using (var popup = await _screenFactory.ContestFinishedWinPopup())
                    {
                        popup.SetData(name, rank, (long)winning.prize);
                        var result = await viewContext.ShowModal(popup, CancellationToken);
                        if (result != null && result.Share)
                        {
                            var gameSubTypeId = winning.gameSubType == null ? 0 : winning.gameSubType.FirstOrDefault(PluginsManager.IsGameSupported);
                            if (gameSubTypeId != 0)
                            {
                                FireShareWin(gameSubTypeId);
                            }
                        }
                        if (result != null && result.PlayNewContest)
                        {
                            FirePlayNewContest();
                        }
                    }
                }
                else
                {
                    using (var popup = await _screenFactory.ContestFinishedPopup())
                    {
                        popup.SetData(name, rank);
                        var result = await viewContext.ShowModal(popup, CancellationToken);
                        if (result == Screens.Popups.Contests.ContestFinishedPopupResult.PlayNewContest)
                        {
                            FirePlayNewContest();
                        }
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Log.ErrorException("Showing the contest results failed", ex);
            }
        }

        public virtual void Dispose()
        {
            _contestsManager.ContestFinished -= OnContestFinished;
            _cancellationTokenSource.Cancel();
        }
    }
}
