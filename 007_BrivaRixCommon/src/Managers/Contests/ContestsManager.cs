/*
 * Tracks the player's contests: the contests open at the current level, the ones the player holds
 * a rank in (kept in _envolved), and the final result and any prize of each finished contest.
 * UpdateAsync loads the settings and the contest list and creates an entry in _envolved for each
 * ranked contest. Update, called with a GameTime, counts the remaining times down and hands
 * contests whose time has run out to ProccessFinishedContests. That method fetches the final info
 * and either raises ContestFinished at once or queues the contest for CheckPrizes, which polls the
 * win history on a timer. An authentication change cancels pending requests through the shared
 * token source and clears all of this state.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using Evtero;
using Slots.Common;
using Slots.Common.Authentication.Flow;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Helpers;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Contests.Response;
using System.Threading.Tasks;
using Slots.Common.Exceptions;
using Slots.Common.Lobby.Model.Games;
using System.Linq;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Managers.Plugins;

namespace BrivaRix.Common.Managers.Contests
{
    public class ContestsManager : IListener<AuthenticationStateChangedEvent>, IContestsManager
    {
        /// <summary>
        /// Poll interval for CheckPrizes, written as 60 * 1000 = 60000; the remaining times in this
        /// class are counted in milliseconds.
        /// </summary>
        private const float CheckPrizesInterval = 60 * 1000;
        private readonly ContestService _contestService;
        private readonly PluginsManager _pluginsManager;
        private readonly GameSession _gameSession;
        private readonly IDeviceInfo _deviceInfo;
        private readonly FeaturesChecker.FeaturesChecker _featuresChecker;

        /// <summary>
        /// Cached, filtered win history; null means not loaded yet. GetWinHistoryAsync serves it,
        /// CheckPrizes refreshes it and Reset clears it.
        /// </summary>
        private List<WinningHistoryItemDto> _winningHistory;

        /// <summary>
        /// Non-null while a contest list request is running; UpdateAsync uses it to skip calls that
        /// would overlap.
        /// </summary>
        private Task<List<ContestUserListDto>> _contestListTask;
        private List<ContestUserListDto> _contests;
        /// <summary>
        /// Keyed by contest id. Entries are removed by Update once their TimeToFinish reaches zero,
        /// and all of them are removed by Reset.
        /// </summary>
        private readonly Dictionary<int, EnvolvedContest> _envolved;
        /// <summary>
        /// Finished contests where the player placed within the prizes, waiting for a matching
        /// entry to appear in the win history.
        /// </summary>
        private readonly List<AwaitingPrizeContest> _awaitingPrizesContests;
        /// <summary>
        /// Non-null while CheckPrizes is fetching, so a timer tick that arrives during a fetch
        /// returns at once.
        /// </summary>
        private Task<List<WinningHistoryItemDto>> _checkPrizesTask;
        /// <summary>
        /// Null means no polling timer is set up; ProccessFinishedContests creates one only in that
        /// case, and CheckPrizes drops it once the queue is empty.
        /// </summary>
        private GameTimer _checkPrizesTimer;
        /// <summary>
        /// Replaced by Reset, so CancellationToken always returns the current session's token and
        /// requests started before a reset get cancelled.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        static NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        #region event

        /// <summary>
        /// Starts as an empty delegate so it can be invoked without a null check. It is raised with
        /// the contest id when a finished contest with a prize rank is queued for prize polling.
        /// </summary>
        private Action<int> _onCalculatingContestResults = _ => { };

        public event Action<int> CalculatingContestResults
        {
            add { _onCalculatingContestResults += value; }
            remove { _onCalculatingContestResults -= value; }
        }

        /// <summary>
        /// Raised once per finished contest with its final info. The winning entry is null when the
        /// player placed outside the prizes or when the prize never showed up before the retries
        /// ran out.
        /// </summary>
        Action<int, ContestInfoResponseDto, WinningHistoryItemDto> _onContestFinished = (a, b, c) => { };

        public event Action<int, ContestInfoResponseDto, WinningHistoryItemDto> ContestFinished
        {
            add { _onContestFinished += value; }
            remove { _onContestFinished -= value; }
        }

        Action _onContestsUpdated = () => { };

        public event Action ContestsUpdated
        {
            add { _onContestsUpdated += value; }
            remove { _onContestsUpdated -= value; }
        }

        #endregion

        #region properties

        public List<ContestUserListDto> Contests
        {
            get { return _contests; }
        }

        /// <summary>
        /// Builds a new list on each read, so callers can hold it while Update removes entries.
        /// </summary>
        public List<EnvolvedContest> EnvolvedContests
        {
            get { return _envolved.Values.ToList(); }
        }

        public ContestsSettingsResponse ContestsSettings { get; private set; }

        CancellationToken CancellationToken
        {
            get { return _cancellationTokenSource.Token; }
        }

        /// <summary>
        /// Guests always get true. Everyone else needs loaded settings, availableInSa, the
        /// SaContests feature flag, this client type among availableClientTypes, and a level that
        /// IsLimitedByLevel does not reject.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                if (_gameSession.AuthenticationState == AuthenticationState.Guest)
                    return true;

                if (IsLimitedByLevel)
                    return false;

                if (ContestsSettings == null ||
                    ContestsSettings.availableClientTypes == null ||
                    !ContestsSettings.availableInSa ||
                    !_featuresChecker.IsEnabled(FeatureType.SaContests))
                    return false;

                if (!ContestsSettings.availableClientTypes.Contains((int)_deviceInfo.StandaloneClientType))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// True only for a non-guest whose contests would otherwise be available but whose level is
        /// below the threshold. For example, with contestsAvailableFromLevel 10, level 9 gives true
        /// and so IsEnabled gives false. Before the settings load this returns false, and IsEnabled
        /// then fails on the settings check instead.
        /// </summary>
        public bool IsLimitedByLevel
        {
            get
            {
                if (_gameSession.AuthenticationState == AuthenticationState.Guest)
                    return false;

                if (ContestsSettings == null ||
                    ContestsSettings.availableClientTypes == null ||
                    !ContestsSettings.availableInSa ||
                    !_featuresChecker.IsEnabled(FeatureType.SaContests))
                    return false;

                if (!ContestsSettings.availableClientTypes.Contains((int)_deviceInfo.StandaloneClientType))
                    return false;

                return ContestsSettings != null && _gameSession.CurrentLevel < ContestsSettings.contestsAvailableFromLevel;
            }
        }

        #endregion

        public ContestsManager(
            ContestService contestService, 
            PluginsManager pluginsManager, 
            GameSession gameSession, 
            IDeviceInfo deviceInfo, 
            FeaturesChecker.FeaturesChecker featuresChecker)
        {
            _contestService = contestService;
            _pluginsManager = pluginsManager;
            _gameSession = gameSession;
            _deviceInfo = deviceInfo;
            _featuresChecker = featuresChecker;

            _contests = new List<ContestUserListDto>();
            _envolved = new Dictionary<int, EnvolvedContest>();
            _awaitingPrizesContests = new List<AwaitingPrizeContest>();

            _cancellationTokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// Subtracts the elapsed milliseconds from every listed contest's ttf and from every ranked
        /// contest's TimeToFinish. For example, a TimeToFinish of 30 with 16 ms frames reaches -2
        /// on the second frame, and that contest is then processed.
        /// </summary>
        public void Update(GameTime time)
        {
            var elapsedTime = time.ElapsedTime.TotalMilliseconds;

            for (int i = 0; i < _contests.Count; i++)
            {
                var contest = _contests[i];

                contest.contestListEntity.ttf -= elapsedTime;
            }

            if (_envolved.Count > 0)
            {
                // Finished contests are collected first and removed after the loop, because
                // removing from a Dictionary while enumerating its Values throws.
                List<EnvolvedContest> finished = null;

                foreach (var contest in _envolved.Values)
                {
                    contest.TimeToFinish -= elapsedTime;

                    if (contest.TimeToFinish <= 0)
                    {
                        if (finished == null)
                            finished = new List<EnvolvedContest>();

                        finished.Add(contest);
                    }
                }

                if (finished != null && finished.Count > 0)
                {
                    for (int i = 0; i < finished.Count; i++)
                    {
                        var contest = finished[i];

                        _envolved.Remove(contest.ContestId);
                    }
                    
                    // Entries are removed before this async void call, which Update does not
                    // await, so no contest is processed twice by later frames.
                    ProccessFinishedContests(finished);
                }
            }
        }

        /// <summary>
        /// Keeps only history entries where at least one game subtype is supported by the plugins
        /// and not marked upcomming. Exceptions from the request reach the caller.
        /// </summary>
        async Task<List<WinningHistoryItemDto>> GetWinHistoryAsyncInternal()
        {
            var history = await _contestService.GetWiningsAsync();
            history = history.Where(h => h.gameSubType.Any(id => _pluginsManager.IsGameSupported(id) && !_pluginsManager.GetGameInfo(id).upcomming)).ToList();
            return history;
        }

        /// <summary>
        /// Returns the cached history when present. On AppException it returns an empty list
        /// without caching it, so the next call tries again.
        /// </summary>
        public async Task<List<WinningHistoryItemDto>> GetWinHistoryAsync()
        {
            if (_winningHistory != null)
                return _winningHistory;

            try
            {
                _winningHistory = await GetWinHistoryAsyncInternal();
            }
            catch (AppException)
            {
                return new List<WinningHistoryItemDto>();
            }

            return _winningHistory;
        }

        /// <summary>
        /// Ranks are zero-based and -1 means unranked. The prize count comes from
        /// prizesDistribution when present, otherwise from PrizesCount recorded earlier. With 3
        /// prizes, rank 2 wins and rank 3 does not.
        /// </summary>
        bool HasPrize(EnvolvedContest contest)
        {
            var info = contest.Info;
            int prizesCount = info.prizesDistribution != null ? info.prizesDistribution.Count : contest.PrizesCount;

            return info.userInfoDto.rank >= 0 && info.userInfoDto.rank < prizesCount;
        }

        async void ProccessFinishedContests(List<EnvolvedContest> finished)
        {
            try
            {
                // All requests are started before any is awaited, so they run at the same time;
                // their results are then read in order.
                var tasks = new Task<ContestInfoResponseDto>[finished.Count];

                for (int i = 0; i < finished.Count; i++)
                {
                    var contest = finished[i];
                    // Uses the session token, so Reset cancels these requests and the outer catch
                    // ends the whole method quietly.
                    tasks[i] = _contestService.GetContestsInfoAsync(1, contest.ContestId, _gameSession.CurrentLevel).WithCancellation(CancellationToken);
                }
                
                for (int i = 0; i < finished.Count; i++)
                {
                    var contest = finished[i];

                    try
                    {
                        contest.Info = await tasks[i];
                    }
                    catch (ApiRequestException e)
                    {
                        // Failures with error code 10003 are not logged. In every failure case
                        // Info keeps its previous value, and if that is null the contest is
                        // dropped without any event.
                        if (e.ErrorCode != 10003)
                        {
                            Log.ErrorException("Finished contests processing FAIL", e);
                        }
                    }
                    catch (AppException e)
                    {
                        Log.ErrorException("Finished contests processing FAIL", e);
                    }

                    if (contest.Info != null)
                    {
                        if (HasPrize(contest))
                        {
                            _awaitingPrizesContests.Add(new AwaitingPrizeContest(contest));
                            _onCalculatingContestResults(contest.ContestId);
                        }
                        else
                        {
                            _onContestFinished(contest.ContestId, contest.Info, null);
                        }
                    }
                }

                // Starts polling only when something awaits a prize and no timer exists, so
                // repeated batches share one timer and one CheckPrizes subscription.
                if (_awaitingPrizesContests.Count > 0 && _checkPrizesTimer == null)
                {
                    _checkPrizesTimer = new GameTimer(CheckPrizesInterval, Static.Game, (GameTimer.TimerMode)1);
                    _checkPrizesTimer.Elapsed += CheckPrizes;
                }
            }
            catch (OperationCanceledException)
            {
                
            }
        }

        /// <summary>
        /// Fetches fresh win history and settles queued contests. A failed or cancelled fetch
        /// leaves the queue untouched until the next tick.
        /// </summary>
        async void CheckPrizes()
        {
            if (_checkPrizesTask != null)
                return;

            try
            {
                _checkPrizesTask = GetWinHistoryAsyncInternal().WithCancellation(CancellationToken);
                _winningHistory = await _checkPrizesTask;
            }
            catch (AppException)
            {
                return;
            }
            catch(OperationCanceledException)
            {
                return;
            }
            finally
            {
                // Runs on every path, failures included, so a failed fetch does not block later
                // ticks.
                _checkPrizesTask = null;
            }

            if (_winningHistory != null)
            {
                // i advances only when the item stays. A settled item is overwritten by the last
                // item, which is then checked at the same index; this keeps removal cheap but does
                // not preserve order.
                for (int i = 0; i < _awaitingPrizesContests.Count;)
                {
                    var awaitingContest = _awaitingPrizesContests[i];
                    var contest = awaitingContest.Contest;
                    WinningHistoryItemDto winningInfo = null;

                    for (int j = 0; j < _winningHistory.Count; j++)
                    {
                        var history = _winningHistory[j];

                        if (contest.ContestId == history.contestInstanceId)
                        {
                            winningInfo = history;
                            break;
                        }
                    }

                    // Each check uses one retry. Starting from 3, a contest that never matches is
                    // checked four times (3→2→1→0→-1) and is then reported with a null winning
                    // entry.
                    awaitingContest.RetryingCount -= 1;

                    if(winningInfo != null ||
                        awaitingContest.RetryingCount < 0)
                    {
                        _awaitingPrizesContests[i] = _awaitingPrizesContests[_awaitingPrizesContests.Count - 1];
                        _awaitingPrizesContests.RemoveAt(_awaitingPrizesContests.Count - 1);

                        _onContestFinished(contest.ContestId, contest.Info, winningInfo);
                    }
                    else
                    {
                        i++;
                    }
                }

                if (_awaitingPrizesContests.Count == 0)
                {
                    // Dropping the reference lets the next contest that needs polling create a new
                    // timer in ProccessFinishedContests.
                    _checkPrizesTimer = null;
                }
            }
        }

        public bool HasAnyContest()
        {
            return _contests.Count > 0;
        }

        public bool IsEnvolved(int contestId)
        {
            return _envolved.ContainsKey(contestId);
        }

        /// <summary>
        /// One queued contest plus the number of failed win-history checks it still allows before
        /// it is reported without a prize.
        /// </summary>
        class AwaitingPrizeContest
        {
            public EnvolvedContest Contest { get; private set; }
            public int RetryingCount { get; set; }

            public AwaitingPrizeContest(EnvolvedContest contest)
            {
                Contest = contest;
                RetryingCount = 3;
            }
        }

        /// <summary>
        /// Does nothing while a list request is running. A BadResponseException leaves the settings
        /// null, so they are requested again on the next call. Only contests with time left that
        /// pass IsContestSupported are kept, and ranked ones (rank != -1) get or refresh an entry
        /// in _envolved.
        /// </summary>
        public async Task UpdateAsync()
        {
            if (_contestListTask == null)
            {
                Log.Info("Getting contests...");

                try
                {
                    if (ContestsSettings == null)
                    {
                        try
                        {
                            ContestsSettings = await _contestService.GetContestSettings().WithCancellation(CancellationToken);
                        }
                        catch (BadResponseException)
                        {
                        }
                    }

                    _contestListTask = _contestService.GetContestsAsync(_gameSession.CurrentLevel, 1).WithCancellation(CancellationToken);
                    var contests = await _contestListTask;

                    var contestDtoes = new List<ContestUserListDto>(contests.Count);

                    for (int i = 0; i < contests.Count; i++)
                    {
                        var dto = contests[i];

                        if (dto.contestListEntity.ttf > 0 &&
                            IsContestSupported(dto))
                        {
                            contestDtoes.Add(dto);
                        }
                    }
                    
                    for (int i = 0; i < contestDtoes.Count; i++)
                    {
                        var dto = contestDtoes[i];

                        if (dto.rank != -1)
                        {
                            var envolved = GetEnvolvedContest(dto.contestListEntity.subContestId, dto.contestListEntity.duration);
                            envolved.ListInfo = dto;
                            // New entries start at double.MaxValue, so the first ttf always wins;
                            // after that, a server value replaces the local countdown only when it
                            // is smaller.
                            envolved.TimeToFinish = Math.Min(envolved.TimeToFinish, dto.contestListEntity.ttf);
                            // The list's rank is zero-based and is stored one-based, so rank 0
                            // becomes Rank 1.
                            envolved.Rank = dto.rank + 1;
                            envolved.Prize = dto.prize;
                        }
                    }

                    // The list is replaced as a whole and the event fires only after the new list
                    // is in place.
                    _contests = contestDtoes;
                    _onContestsUpdated();
                }
                catch (AppException e)
                {
                    Log.WarnException("Getting contests... FAIL", e);
                }
                catch (OperationCanceledException)
                {

                }
                finally
                {
                    _contestListTask = null;
                }
            }
        }

        /// <summary>
        /// Returns null when the id is absent, unlike GetEnvolvedContest, which creates the entry.
        /// </summary>
        EnvolvedContest FindEnvolveContest(int contestId)
        {
            EnvolvedContest envolved;
            _envolved.TryGetValue(contestId, out envolved);
            return envolved;
        }

        /// <summary>
        /// Creates the entry on first use with TimeToFinish at double.MaxValue, so the first
        /// Math.Min with a real ttf sets it.
        /// </summary>
        EnvolvedContest GetEnvolvedContest(int contestId, long duration)
        {
            EnvolvedContest envolved;

            if (!_envolved.TryGetValue(contestId, out envolved))
            {
                envolved = new EnvolvedContest(duration)
                {
                    ContestId = contestId,
                    TimeToFinish = double.MaxValue
                };

                _envolved.Add(contestId, envolved);
            }

            return envolved;
        }

        /// <summary>
        /// Returns the first listed contest that still has time and includes this game subtype, or
        /// null when there is none. The game lists were already narrowed by IsContestSupported.
        /// </summary>
        public ContestUserListDto GetRunningContest(GameSubType gameInfo)
        {
            for (int i = 0; i < _contests.Count; i++)
            {
                var contest = _contests[i];

                if (contest.contestListEntity.ttf > 0 &&
                    contest.contestListEntity.gameSubtypeId.Contains(gameInfo.gameSubTypeId))
                {
                    return contest;
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the caller's token rather than the session token, so only the caller can cancel it.
        /// Ranked results also update or create the matching entry in _envolved.
        /// </summary>
        public async Task<ContestInfoResponseDto> GetContestsInfoAsync(long gameSubTypeId, int contestInstanceId, CancellationToken cancellationToken)
        {
            var dto = await _contestService.GetContestsInfoAsync(gameSubTypeId, contestInstanceId, _gameSession.CurrentLevel).WithCancellation(cancellationToken);

            if (dto.userInfoDto != null &&
                dto.userInfoDto.rank != -1)
            {
                EnvolvedContest envolved;

                // A contest that is still running gets an entry created if needed. A finished one
                // only updates an existing entry, so it is not added back to the countdown.
                if (dto.clientContestInfoDto.ttf > 0)
                    envolved = GetEnvolvedContest(contestInstanceId, dto.clientContestInfoDto.duration);
                else
                    envolved = FindEnvolveContest(contestInstanceId);

                if (envolved != null)
                {
                    // Fills ListInfo from the current list the first time, when the entry was
                    // created here rather than by UpdateAsync.
                    if (envolved.ListInfo == null)
                        envolved.ListInfo = _contests.FirstOrDefault(contest => contest.contestListEntity.subContestId == contestInstanceId);

                    envolved.TimeToFinish = Math.Min(envolved.TimeToFinish, dto.clientContestInfoDto.ttf);
                    envolved.Rank = dto.userInfoDto.rank + 1;
                    // GetPrize is given the zero-based rank, while Rank is stored one-based.
                    envolved.Prize = dto.GetPrize(dto.userInfoDto.rank);

                    if (dto.prizesDistribution != null)
                        envolved.PrizesCount = dto.prizesDistribution.Count;
                }
            }

            if (dto.clientContestInfoDto != null)
            {
                // Stamps the requested instance id onto the returned info.
                dto.clientContestInfoDto.subContestId = contestInstanceId;
            }

            return dto;
        }

        /// <summary>
        /// The level range is inclusive: with fromLevel 5 and toLevel 10, level 10 passes and level
        /// 11 fails. When the contest is accepted, its gameSubtypeId list is replaced in place by
        /// the ids that ShowInContests accepts.
        /// </summary>
        bool IsContestSupported(ContestUserListDto dto)
        {
            if (dto.contestListEntity.fromLevel > _gameSession.CurrentLevel ||
                dto.contestListEntity.toLevel < _gameSession.CurrentLevel)
            {
                return false;
            }

            var supportedGames = new List<int>(dto.contestListEntity.gameSubtypeId.Count);

            for (int i = 0; i < dto.contestListEntity.gameSubtypeId.Count; i++)
            {
                var id = dto.contestListEntity.gameSubtypeId[i];

                if (_pluginsManager.ShowInContests(id))
                {
                    supportedGames.Add(id);
                }
            }

            if (supportedGames.Count > 0)
            {
                dto.contestListEntity.gameSubtypeId = new List<int>(supportedGames);
                return true;
            }

            return false;
        }

        #region IListener

        /// <summary>
        /// Cancels first so every request holding the old token stops, then creates a new source
        /// for later requests. It then clears all cached and tracked state, including the polling
        /// timer reference.
        /// </summary>
        void Reset()
        {
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource = new CancellationTokenSource();

            _winningHistory = null;

            _contests.Clear();

            _envolved.Clear();

            _awaitingPrizesContests.Clear();

            _checkPrizesTimer = null;
        }

        /// <summary>
        /// Every authentication state change triggers a full reset, whatever the new state is.
        /// </summary>
        void IListener<AuthenticationStateChangedEvent>.Handle(AuthenticationStateChangedEvent message)
        {
            Reset();
        }
        #endregion
    }
}
