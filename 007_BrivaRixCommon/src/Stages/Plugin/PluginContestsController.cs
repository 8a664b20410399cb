/*
 * Drives one game's contest panel. It finds the running contest for the game given to AttachView
 * and switches the panel between states based on authentication state, the SaContests feature and
 * level limits. Run starts the cycle, and each frame Update counts down the time to finish (_ttf);
 * at zero the contest moves to an ended or a finished state. While a contest runs, a GameTimer
 * polls contest info and feeds Update(dto), which builds lazily evaluated rank, top-3, running and
 * win-history data for the panel. While none runs, a second timer refreshes the contest list, and
 * OnContestsUpdated starts a contest when one appears. Welcome popups are limited by level, and
 * some shown or shared state is kept in key-value storage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Managers.Contests;
using BrivaRix.Common.Managers.Plugins;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Contests;
using BrivaRix.Common.Screens.Contests.Data;
using BrivaRix.Common.Screens.Popups.Contests;
using Evtero;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using NLog;
using Slots.Common;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.Helpers;
using Slots.Common.Lobby.Model.Contests.Response;
using Slots.Common.Lobby.Model.Games;
using Button = Evtero.SceneV2.Widgets.Button;

namespace BrivaRix.Common.Stages.Plugin
{
    /// <summary>
    /// Passes itself to the screen factory as the panel's IContestPanelEventHandler in the
    /// constructor.
    /// </summary>
    public class PluginContestsController : ContestsControllerBase, IContestPanelEventHandler
    {
        /// <summary>
        /// Delay before the first contest-list refresh after ContestFinished;
        /// ContestsUpdateInterval is the repeat period after that.
        /// </summary>
        private const float ContestsUpdateIntervalFirst = 20000f;
        private const float ContestsUpdateInterval = 60000f;
        /// <summary>
        /// Poll period for the running contest's info; its timer is created with a zero first
        /// delay.
        /// </summary>
        private const float RunningContestUpdateInterval = 15000f;
        /// <summary>
        /// ForceUpdateContest brings the next poll forward to this value when the timer has more
        /// than this left.
        /// </summary>
        private const float RunningContestUpdateDelay = 1000f;
        /// <summary>
        /// Compared against _ttf, which counts down in milliseconds: below this, ForceUpdateContest
        /// speeds up polling even without a points change.
        /// </summary>
        private const float RunningContestRedundantUpdateThreshold = 60000f;
        /// <summary>
        /// Storage key of the map of contest instance ids whose win was already shared.
        /// </summary>
        private const string ContestSharedMapKey = "contest_shared";

        /// <summary>
        /// Storage key of a semicolon-separated string of welcome popup ids already shown to users
        /// without a full account.
        /// </summary>
        private const string WelcomePopupIsShownForSaUsersListKey = "WelcomePopupIsShownForSaUsersList";
        /// <summary>
        /// The welcome popup is offered only below level 10 for full accounts and below level 7
        /// otherwise (see Update(dto)).
        /// </summary>
        private const int WelcomePopupMaxLevel = 10;
        private const int WelcomePopupForSaMaxLevel = 7;

        public event Action Login;
        /// <summary>
        /// Raised with the game subtype id when a running-contest icon built in GetInfo is clicked.
        /// </summary>
        public event Action<int> PlayGame;

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private readonly ContestPanel _contestPanel;

        public ContestPanel ContestPanel
        {
            get { return _contestPanel; }
        }

        public Evtero.Scene.SceneObject ContestPanelSceneObject
        {
            get { return _contestPanel.SceneObject; }
        }

        /// <summary>
        /// Set by AttachView; the game whose running contest Run and OnContestsUpdated look up.
        /// </summary>
        private GameSubType _gameInfo;

        private readonly FeaturesChecker.FeaturesChecker _featuresChecker;
        private readonly ISocialService _socialService;
        private readonly IGameIconFactory _gameIconFactory;
        private readonly IKeyValueStorage _keyValueStorage;
        private readonly UserAvatarLoader _userAvatarLoader;
        /// <summary>
        /// Non-null only between StartContest and the moment its time runs out.
        /// </summary>
        private ContestUserListDto _runningContest;
        /// <summary>
        /// Holds a contest whose time ran out while the user was involved, until OnContestFinished
        /// reports that same sub-contest id.
        /// </summary>
        private ContestUserListDto _endedContest;
        /// <summary>
        /// Non-null while a contest info request is in flight, which stops overlapping polls.
        /// </summary>
        private Task<ContestInfoResponseDto> _getContestInfoTask;
        /// <summary>
        /// Time to finish in milliseconds. It starts from the contest's ttf, drops by each frame's
        /// elapsed time and can only be lowered by server responses.
        /// </summary>
        private double _ttf;

        /// <summary>
        /// Cancelled by ClosePopups, which ends the awaited popup loads and modals with
        /// OperationCanceledException.
        /// </summary>
        private CancellationTokenSource _welcomePopupCancellationTokenSource;
        private CancellationTokenSource _contestEndedPopupCancellationTokenSource;

        /// <summary>
        /// Set only at the end of Run; gates the per-frame countdown and OnContestsUpdated.
        /// </summary>
        private bool _running;

        /// <summary>
        /// Icons created for running contests; GetInfo and Dispose destroy them.
        /// </summary>
        private readonly List<Button> _gameIcons;
        /// <summary>
        /// Polls the running contest. StartContest creates it and drops the list timer;
        /// ContestEnded and ContestFinished drop it.
        /// </summary>
        private GameTimer _currentContestUpdateTimer;
        private GameTimer _contestsUpdateTimer;
        /// <summary>
        /// Loaded from storage on first use by GetContestSharedMap.
        /// </summary>
        private Dictionary<long, bool> _contestSharedMap;

        public PluginContestsController(FeaturesChecker.FeaturesChecker featuresChecker, ContestsManager contestsManager,
            ScreenFactory screenFactory, GameSession gameSession, ISocialService socialService,
            IGameIconFactory gameIconFactory, PluginsManager pluginsManager, IKeyValueStorage keyValueStorage,
            IDeviceInfo deviceInfo, UserAvatarLoader userAvatarLoader)
            : base(contestsManager, gameSession, screenFactory, pluginsManager, deviceInfo, featuresChecker)
        {
            _contestPanel = screenFactory.ContestPanel(this);
            _contestPanel.SetContestSettings(_contestsManager.ContestsSettings);
            // Social-network users with SaContests enabled see NoRunning before Run has looked for
            // a contest.
            if (_gameSession.AuthenticationState == AuthenticationState.SocialNetwork && featuresChecker.IsEnabled(FeatureType.SaContests))
            {
                _contestPanel.SwitchToState(ContestPanel.State.NoRunning);
            }
            _featuresChecker = featuresChecker;
            _socialService = socialService;
            _gameIconFactory = gameIconFactory;
            _keyValueStorage = keyValueStorage;
            _userAvatarLoader = userAvatarLoader;
            _gameIcons = new List<Button>();

            // Both handlers are removed again in Dispose.
            _gameSession.LevelChanged += GameSession_OnLevelChanged;
            _contestsManager.ContestsUpdated += OnContestsUpdated;

            // On a mobile browser the rank list shows up to four rows instead of three (see
            // GetInfo).
            _longRankList = deviceInfo.PlatformType == PlatformType.Browser
                && deviceInfo.ResourcesDeviceType == DeviceType.Mobile;
        }

        /// <summary>
        /// Supplies the game and view context that Run, the polls and the popups use.
        /// </summary>
        public void AttachView(GameSubType gameInfo, IViewContext viewContext)
        {
            _gameInfo = gameInfo;
            _viewContext = viewContext;
        }

        protected override IViewContext ViewContext
        {
            get { return _viewContext; }
        }

        /// <summary>
        /// Cancels popups first, unsubscribes, destroys created icons and disposes the panel before
        /// the base class.
        /// </summary>
        public override void Dispose()
        {
            ClosePopups();

            _contestsManager.ContestsUpdated -= OnContestsUpdated;

            _gameSession.LevelChanged -= GameSession_OnLevelChanged;

            foreach (var button in this._gameIcons)
            {
                _gameIconFactory.DestroyIcon(button);
            }
            this._gameIcons.Clear();

            _contestPanel.Dispose();

            base.Dispose();
        }

        /// <summary>
        /// Elapsed handler of the contest-list timer. OnContestsUpdated reacts when the manager
        /// raises ContestsUpdated.
        /// </summary>
        private async void UpdateContests()
        {
            await this._contestsManager.UpdateAsync();
        }

        /// <summary>
        /// The sources are only cancelled, not replaced, so calling this twice has no further
        /// effect.
        /// </summary>
        private void ClosePopups()
        {
            if (_welcomePopupCancellationTokenSource != null)
            {
                _welcomePopupCancellationTokenSource.Cancel();
            }
            if (_contestEndedPopupCancellationTokenSource != null)
            {
                _contestEndedPopupCancellationTokenSource.Cancel();
            }
        }

        /// <summary>
        /// Ignores refreshes before Run and while a contest runs. In the Ended state
        /// _runningContest is null, so a refresh that reports a new running contest starts it.
        /// </summary>
        private void OnContestsUpdated()
        {
            if (!this._running || this._runningContest != null)
            {
                return;
            }

            var runningContest = this._contestsManager.GetRunningContest(this._gameInfo);
            if (runningContest != null)
            {
                this.StartContest(runningContest);
            }
        }

        public void Run()
        {
            var runningContest = this._contestsManager.GetRunningContest(this._gameInfo);
            if (runningContest != null)
            {
                this.StartContest(runningContest);
            }
            else
            {
                ContestFinished();
            }

            // Set after the first state choice, so list refreshes are ignored until here.
            _running = true;
        }

        public override void Update(GameTime time)
        {
            if (_running)
            {
                UpdateInternal(time);
            }

            base.Update(time);
        }

        /// <summary>
        /// Only lifts the LevelLimitation state: if the manager no longer limits by level, the
        /// panel shows Running or ReadySocialNetwork, depending on whether a contest is active.
        /// </summary>
        void GameSession_OnLevelChanged(int level)
        {
            if (!this._contestsManager.IsLimitedByLevel 
                && this._contestPanel.CurrentState == ContestPanel.State.LevelLimitation)
            {
                this._contestPanel.SwitchToState(this._runningContest != null
                    ? ContestPanel.State.Running
                    : ContestPanel.State.ReadySocialNetwork);
            }
        }

        /// <summary>
        /// Example: _ttf 1500 and a 16.7 ms frame leave 1483.3. Once it reaches zero, an involved
        /// user goes to ContestEnded to wait for results; anyone else goes straight to
        /// ContestFinished. Both paths clear _runningContest, so this fires only once per contest.
        /// </summary>
        private void UpdateInternal(GameTime time)
        {
            _ttf -= time.ElapsedTime.TotalMilliseconds;
            // Keeps the welcome popup's countdown in step with the local countdown.
            if (_welcomePopup != null)
            {
                _welcomePopup.SetTimeToFinish(_ttf);
            }

            if (_runningContest != null
                && _ttf <= 0d)
            {
                if (this._contestsManager.IsEnvolved(_runningContest.contestListEntity.subContestId))
                {
                    ContestEnded();
                }
                else
                {
                    ContestFinished();
                }
            }

            _contestPanel.Update(time);
        }

        private void StartContest(ContestUserListDto contest)
        {
            _runningContest = contest;
            _endedContest = null;
            // Lets Update(dto) consider the welcome popup again for this contest.
            _welcomeContestPopupInited = false;
            _ttf = contest.contestListEntity.ttf;

            // Same condition as in ContestFinished: social-network users with contests disabled
            // but SaContests enabled see LevelLimitation or a login prompt instead of Running.
            if (!this.ContestsEnabled
                && this._featuresChecker.IsEnabled(FeatureType.SaContests)
                && _gameSession.AuthenticationState == AuthenticationState.SocialNetwork)
            {
                this._contestPanel.SwitchToState(this._contestsManager.IsLimitedByLevel 
                    ? ContestPanel.State.LevelLimitation 
                    : ContestPanel.State.LoginSocialNetwork);
            }
            else
            {
                this._contestPanel.SwitchToState(ContestPanel.State.Running);
            }

            _contestPanel.Init(_runningContest);

            // Stops list refreshes while a contest runs; the handler is removed before the
            // reference is dropped.
            if (this._contestsUpdateTimer != null)
            {
                this._contestsUpdateTimer.Elapsed -= UpdateContests;
            }
            this._contestsUpdateTimer = null;
            // A zero first delay makes the first info poll come without waiting a full interval.
            this._currentContestUpdateTimer = new GameTimer(0f, RunningContestUpdateInterval, Static.Game);
            this._currentContestUpdateTimer.Elapsed += UpdateRunningContest;
        }

        /// <summary>
        /// Reached only from UpdateInternal with _runningContest set, so StartContest has already
        /// created _currentContestUpdateTimer. No list timer is started here; that waits for
        /// ContestFinished.
        /// </summary>
        private void ContestEnded()
        {
            this._endedContest = this._runningContest;
            this._runningContest = null;

            this._currentContestUpdateTimer.Elapsed -= UpdateRunningContest;
            this._currentContestUpdateTimer = null;

            this._contestPanel.SwitchToState(ContestPanel.State.Ended);

            this.ClosePopups();
        }

        /// <summary>
        /// Returns to the no-contest state. The order of checks decides the panel state. A
        /// social-network user with contests disabled and SaContests enabled gets LevelLimitation
        /// or ReadySocialNetwork. A full account gets Coming. Any other user gets NoRunning with
        /// SaContests, or else a login prompt showing the Facebook reward coins.
        /// </summary>
        private void ContestFinished()
        {
            _runningContest = null;
            _endedContest = null;

            if (this._currentContestUpdateTimer != null)
            {
                this._currentContestUpdateTimer.Elapsed -= UpdateRunningContest;
            }
            this._currentContestUpdateTimer = null;

            this.ClosePopups();

            if (!this.ContestsEnabled
                && this._featuresChecker.IsEnabled(FeatureType.SaContests)
                && _gameSession.AuthenticationState == AuthenticationState.SocialNetwork)
            {
                this._contestPanel.SwitchToState(this._contestsManager.IsLimitedByLevel
                    ? ContestPanel.State.LevelLimitation
                    : ContestPanel.State.ReadySocialNetwork);
            }
            else if (_gameSession.AuthenticationState == AuthenticationState.FullAccount)
            {
                this._contestPanel.SwitchToState(ContestPanel.State.Coming);
            }
            else if (_featuresChecker.IsEnabled(FeatureType.SaContests))
            {
                this._contestPanel.SwitchToState(ContestPanel.State.NoRunning);
            }
            else
            {
                this._contestPanel.SwitchToLoginState(_gameSession.FacebookRewardCoins);
            }

            // The contest list is then refreshed after 20 s and every 60 s until a contest starts.
            this._contestsUpdateTimer = new GameTimer(ContestsUpdateIntervalFirst, ContestsUpdateInterval, Static.Game);
            this._contestsUpdateTimer.Elapsed += UpdateContests;
        }

        /// <summary>
        /// Fires the running-contest poll at once when one exists, then refreshes the contest list.
        /// </summary>
        public async void ForceUpdate()
        {
            if (this._currentContestUpdateTimer != null)
            {
                this._currentContestUpdateTimer.Fire();
            }

            await this._contestsManager.UpdateAsync();
        }

        /// <summary>
        /// Example: no points change and _ttf 45000 (below 60000) qualifies, so a timer with 9000
        /// ms left is reset to 1000. With 800 ms left it is not touched, and with _ttf 120000 and
        /// no points change nothing happens.
        /// </summary>
        public void ForceUpdateContest(bool pointsChanged)
        {
            if (pointsChanged || _ttf < RunningContestRedundantUpdateThreshold)
            {
                if (this._currentContestUpdateTimer != null && this._currentContestUpdateTimer.Left > RunningContestUpdateDelay)
                {
                    this._currentContestUpdateTimer.ResetTo(RunningContestUpdateDelay);
                }
            }
        }


        void Update(ContestInfoResponseDto dto)
        {
            // The server can only shorten the local countdown, never extend it.
            this._ttf = Math.Min(this._ttf, (double) dto.clientContestInfoDto.ttf);

            // The panel gets new data only while the server reports time left.
            if (dto.clientContestInfoDto.ttf > 0L)
            {
                ContestInfo info = this.GetInfo(dto);
                this._contestPanel.Update(info);
            }

            // Stays false after a full-account check finds the user already scoring, so the check
            // repeats on each poll.
            if (!this._welcomeContestPopupInited)
            {
                int maxLevel = _gameSession.AuthenticationState == AuthenticationState.FullAccount 
                    ? WelcomePopupMaxLevel 
                    : WelcomePopupForSaMaxLevel;
                if (this.ContestsEnabled && _gameSession.CurrentLevel < maxLevel)
                {
                    this.ShowWelcomePopup(dto);

                    // ShowWelcomePopup runs synchronously only up to its first await, so the popup
                    // may still be loading when the panel's scene object gets this zero-length
                    // frame.
                    this._contestPanel.SceneObject.Update(new GameTime(TimeSpan.Zero, TimeSpan.Zero));
                }
            }

            // _welcomePopup exists only while the full-account popup is loaded and showing.
            if (this._welcomePopup != null)
            {
                this.UpdateWelcomePopup(dto);
            }
        }

        /// <summary>
        /// Destroys icons from the previous call first, because the new lazy factories may create
        /// fresh ones; nothing below is built until the panel reads a Value.
        /// </summary>
        ContestInfo GetInfo(ContestInfoResponseDto dto)
        {
            foreach (var button in this._gameIcons)
            {
                _gameIconFactory.DestroyIcon(button);
            }
            this._gameIcons.Clear();

            // Collects up to two users ahead, the user, then up to two behind. Five entries means
            // the user sits at index 2, so a short list takes indices 1 to 3 around the user. A
            // long list takes up to four from index 0. Example: two ahead, the user and one behind
            // on a short list gives indices 0 to 2, leaving out the user behind.
            var rankItemsFactory = new Lazy<List<ContestRankItemData>>(() => {

                var data = new List<UserInfoDto>(5);

                int count = Math.Min(dto.nextUsers.Count, 2);
                for (int i = 0; i < count; i++)
                {
                    data.Add(dto.nextUsers[i]);
                }

                if (dto.userInfoDto != null)
                {
                    data.Add(dto.userInfoDto);
                }

                count = Math.Min(dto.prevUsers.Count, 2);
                for (int i = 0; i < count; i++)
                {
                    data.Add(dto.prevUsers[i]);
                }

                int firstIndex = 0;
                if (data.Count == 5 && !_longRankList)
                {
                    firstIndex = 1;
                }

                int temp = 3;
                if (_longRankList)
                {
                    temp = 4;
                }

                int lastIndex = firstIndex + temp;
                if (lastIndex > data.Count)
                {
                    lastIndex = data.Count;
                }

                var controlsCount = lastIndex - firstIndex;
                var items = new List<ContestRankItemData>(controlsCount);
                for (int i = firstIndex; i < lastIndex; i++)
                {
                    var info = data[i];
                    double prize = dto.GetPrize(info.rank);

                    // Ranks are shown as rank + 1; only the user's own row is flagged through the
                    // reference comparison with dto.userInfoDto.
                    items.Add(new ContestRankItemData(info.firstName, (long)info.NormalizedValue, (long)prize,
                        info.rank + 1,
                        size =>
                        {
                            // Entries without a social id get no avatar URI and are flagged to use
                            // saImageIndex instead.
                            if (!string.IsNullOrWhiteSpace(info.userSnId))
                            {
                                return this._socialService.GetUserAvatarUri(info.userSnId, size.Width,
                                    size.Height);
                            }
                            return null;
                        }, info == dto.userInfoDto, string.IsNullOrWhiteSpace(info.userSnId), info.saImageIndex));
                }
                return items;
            });

            // Takes at most the first three high scores, numbered by position; a null list yields
            // no items.
            var top3ItemsFactory = new Lazy<List<ContestTop3ItemData>>(() =>
            {
                var items = new List<ContestTop3ItemData>(3);
                if (dto.highScores != null)
                {
                    var lenght = Math.Min(dto.highScores.Count, 3);
                    for (int index = 0; index < lenght; index++)
                    {
                        var info = dto.highScores[index];
                        double prize = dto.GetPrize(info.rank);
                        items.Add(new ContestTop3ItemData(index + 1, info.firstName, info.NormalizedValue, prize,
                            size => this._socialService.GetUserAvatarUri(info.userSnId, size.Width,
                                size.Height), string.IsNullOrWhiteSpace(info.userSnId), info.saImageIndex));
                    }
                }
                return items;
            });

            // Icons are created only when the panel asks for them. Each created icon is kept in
            // _gameIcons so the next GetInfo or Dispose destroys it, and a click raises PlayGame
            // with that contest's subtype.
            var runningItemsFactory = new Lazy<List<ContestRunningItemData>>(
                () =>
                {
                    var envolvedContests = this._contestsManager.EnvolvedContests;

                    var items = new List<ContestRunningItemData>(envolvedContests.Count);

                    for (int index = 0; index < envolvedContests.Count; index++)
                    {
                        var envolvedContest = envolvedContests[index];

                        var gameSubTypeId = envolvedContest.GameSubTypeId;
                        var buttonFactory = new Lazy<Button>(() =>
                        {
                            var button = this._gameIconFactory.CreateIcon(gameSubTypeId,
                                GameIconLocation.Contest, !this.ContestsEnabled, true);
                            if (button != null)
                            {
                                button.Clicked += () => this.PlayGame(gameSubTypeId);
                                this._gameIcons.Add(button);
                            }
                            return button;
                        });

                        items.Add(new ContestRunningItemData(envolvedContest, buttonFactory));
                    }

                    return items;
                });

            // Fetches win history under the base cancellation token and orders it newest first by
            // contestEndTs.
            var winningHistoryFactory = new Lazy<Task<List<ContestWinningHistoryItemData>>>(
                async () =>
                {
                    var data = await this._contestsManager.GetWinHistoryAsync()
                        .WithCancellation(this.CancellationToken);
                    var winHistory = data.OrderByDescending(t => t.contestEndTs).ToList();

                    var items = new List<ContestWinningHistoryItemData>(winHistory.Count);

                    for (int index = 0; index < winHistory.Count; index++)
                    {
                        var data2 = winHistory[index];

                        // FirstOrDefault gives 0 when no subtype is supported by a plugin, and
                        // such entries are skipped.
                        var gameSubTypeId = data2.gameSubType.FirstOrDefault(this.PluginsManager.IsGameSupported);
                        if (gameSubTypeId == 0)
                        {
                            continue;
                        }

                        // These icons are made non-touchable and are not added to _gameIcons.
                        var buttonFactory = new Lazy<Button>(() =>
                        {
                            var button = this._gameIconFactory.CreateIcon(gameSubTypeId,
                                GameIconLocation.Contest, !this.ContestsEnabled, false);

                            if (button != null)
                            {
                                button.IsTouchable = false;
                            }

                            return button;
                        });

                        // Entries already in the shared map get no share action.
                        Action shareAction = null;
                        if (!this.IsContestShared(data2.contestInstanceId))
                        {
                            shareAction = () => 
                                this.OnShareWinHistory(gameSubTypeId, data2.contestInstanceId);
                        }

                        items.Add(new ContestWinningHistoryItemData(data2, buttonFactory, shareAction));
                    }

                    return items;
                });

            return new ContestInfo(dto, _gameSession.AuthenticationState == AuthenticationState.SocialNetwork,
                _gameSession.FacebookRewardCoins, 
                rankItemsFactory, top3ItemsFactory, 
                runningItemsFactory, 
                winningHistoryFactory,
                size => this.LoadAvatarAsync(size));
        }

        /// <summary>
        /// Reads storage once, defaulting to an empty map; later calls reuse the same instance.
        /// </summary>
        Dictionary<long, bool> GetContestSharedMap()
        {
            if (this._contestSharedMap == null)
            {
                this._contestSharedMap = this._keyValueStorage.Get(ContestSharedMapKey,
                    new Dictionary<long, bool>());
            }
            return this._contestSharedMap;
        }

        bool IsContestShared(long contestInstanceId)
        {
            var contestSharedMap = this.GetContestSharedMap();
            return contestSharedMap.ContainsKey(contestInstanceId);
        }

        /// <summary>
        /// Records and persists the share before firing, so the next history build gives this entry
        /// no share action.
        /// </summary>
        void OnShareWinHistory(int gameSubTypeId, long contestInstanceId)
        {
            var contestSharedMap = this.GetContestSharedMap();
            contestSharedMap[contestInstanceId] = true;
            this._keyValueStorage.Put(ContestSharedMapKey, contestSharedMap);

            this.FireShareWin(gameSubTypeId);
        }
        
        private readonly bool _longRankList;
        private IViewContext _viewContext;
        /// <summary>
        /// Set only in the full-account branch of ShowWelcomePopup and cleared when it returns.
        /// </summary>
        private BrivaRix.Common.Screens.Popups.Contests.ContestEnterPopup _welcomePopup;
        private bool _welcomeContestPopupInited;

        /// <summary>
        /// Elapsed handler of the running-contest timer; it returns at once if the previous request
        /// has not finished.
        /// </summary>
        private async void UpdateRunningContest()
        {
            if (this._getContestInfoTask != null)
            {
                return;
            }

            try
            {
                this._getContestInfoTask = this._contestsManager.GetContestsInfoAsync(
                    this._gameInfo.gameSubTypeId,
                    this._runningContest.contestListEntity.subContestId,
                    this.CancellationToken);

                var responseDto = await this._getContestInfoTask;

                // A response that arrives after cancellation is dropped instead of updating the
                // panel.
                this.CancellationToken.ThrowIfCancellationRequested();

                this.Update(responseDto);
            }
            catch (OperationCanceledException)
            {
                // do nothing
            }
            catch (Exception ex)
            {
                // Other failures are logged and the next timer tick tries again.
                Log.ErrorException("Error during updating running contests list", ex);
            }
            finally
            {
                // Cleared on every outcome so later ticks can issue a new request.
                this._getContestInfoTask = null;
            }
        }

        /// <summary>
        /// After the base handling, returns to the no-contest state only if the reported id matches
        /// the ended contest, e.g. _endedContest with subContestId 12 and contestId 12.
        /// </summary>
        protected override void OnContestFinished(int contestId, ContestInfoResponseDto contestInfoResponseDto, WinningHistoryItemDto winningHistoryItemDto)
        {
            base.OnContestFinished(contestId, contestInfoResponseDto, winningHistoryItemDto);

            if (this._endedContest != null
                && this._endedContest.contestListEntity.subContestId == contestId)
            {
                ContestFinished();
            }
        }

        /// <summary>
        /// Only full accounts get the loaded avatar; other users get null.
        /// </summary>
        private async Task<Evtero.Scene.SpriteSceneObject> LoadAvatarAsync(Size size)
        {
            if (this._gameSession.AuthenticationState != AuthenticationState.FullAccount)
            {
                return null;
            }

            var avatar = await this._userAvatarLoader.LoadAsync(size);

            this.CancellationToken.ThrowIfCancellationRequested();

            return avatar;
        }

        /// <summary>
        /// A spin closes the contest panel.
        /// </summary>
        public void OnSpin()
        {
            _contestPanel.Close();
        }

        public void OnPlayNewContest()
        {
            this.FirePlayNewContest();
        }

        public void OnLogin()
        {
            this.Login.Invoke();
        }

        /// <summary>
        /// Full accounts see the enter popup only while their score is zero within 0.00001 or
        /// absent. Other users see it once per popup id, tracked in storage.
        /// </summary>
        private async void ShowWelcomePopup(ContestInfoResponseDto dto)
        {
            this._welcomePopupCancellationTokenSource = new CancellationTokenSource();
            try
            {
                if (_gameSession.AuthenticationState == AuthenticationState.FullAccount)
                {
                    if (dto.userInfoDto == null || Math.Abs(dto.userInfoDto.value) <= 0.00001)
                    {
                        // show new contest popup
                        this._welcomePopup = await this._screenFactory.ContestEnterPopup()
                            .WithCancellation(this._welcomePopupCancellationTokenSource.Token);

                        this.UpdateWelcomePopup(dto);
                        this._welcomeContestPopupInited = true;

                        await this._viewContext.ShowModal(this._welcomePopup,
                            this._welcomePopupCancellationTokenSource.Token, 0.35f);
                    }
                }
                else
                {
                    if (dto.userInfoDto != null)
                    {
                        // The popup id joins saImageIndex, firstName and the sub-contest id, e.g.
                        // 3, "Ann" and 12 give "3Ann12".
                        var popupId = dto.userInfoDto.saImageIndex + dto.userInfoDto.firstName +
                                      dto.clientContestInfoDto.subContestId;

                        var welcomePopupIsShownForSaUsersList = this._keyValueStorage
                            .Get(WelcomePopupIsShownForSaUsersListKey, "");
                        // Treats a null stored value as no popups shown.
                        if (welcomePopupIsShownForSaUsersList == null)
                        {
                            welcomePopupIsShownForSaUsersList = "";
                        }

                        // Example: stored "3Ann12;" splits into the single id "3Ann12", and empty
                        // entries are dropped.
                        var currentIndexes =
                            welcomePopupIsShownForSaUsersList.Split(new[] { ";" },
                                StringSplitOptions.RemoveEmptyEntries);
                        var welcomePopupIsShown = currentIndexes.Contains(popupId);

                        if (welcomePopupIsShown)
                        {
                            this._welcomeContestPopupInited = true;
                        }
                        else
                        {
                            // The id is stored before the popup shows, so it is not offered again
                            // even if the popup is cancelled.
                            this._keyValueStorage.Put(WelcomePopupIsShownForSaUsersListKey,
                                welcomePopupIsShownForSaUsersList + popupId + ";");

                            // show new contest popup
                            var welcomePopupForSaUser = await this._screenFactory.ContestEnterForSaUserPopup();

                            welcomePopupForSaUser.SetAvatar(dto.userInfoDto.saImageIndex)
                                .SetName(dto.userInfoDto.firstName);

                            // Set before the modal is awaited, so polls during the modal do not
                            // start another popup.
                            this._welcomeContestPopupInited = true;

                            await this._viewContext.ShowModal(welcomePopupForSaUser,
                                this._welcomePopupCancellationTokenSource.Token, 0.35f);
                        }
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // do nothing
            }
            finally
            {
                // Cleared however the method ends, which stops UpdateInternal and Update(dto) from
                // touching a closed popup.
                this._welcomePopup = null;
            }
        }

        /// <summary>
        /// Needs _welcomePopup set; both callers assign it or check it first.
        /// </summary>
        private void UpdateWelcomePopup(ContestInfoResponseDto dto)
        {
            this._welcomePopup.SetData(dto.clientContestInfoDto.name, dto.clientContestInfoDto.jackpot,
                dto.clientContestInfoDto.passedEligibilityThreshold);
        }
    }
}
