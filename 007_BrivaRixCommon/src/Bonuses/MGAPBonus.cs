/*
 * Collects mini-game ticket numbers from purchase, restore and user-info events, and from a server
 * poll in the nested checker. It queues each ticket once and shows one mini-game sub-stage per
 * ticket, in order. The queue and the list of taken tickets are shared between these paths under a
 * static lock. _currentCollectingMGAP keeps two collection runs from overlapping. When new tickets
 * arrive and no run is active, AddMGAPToQueue sends a CollectMGAPEvent on the game context;
 * TryCollect then drains the queue and posts a success or fail event for each ticket.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.EventStreaming;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Stages;
using BrivaRix.Common.Stages.MGAP;
using Evtero;
using NLog;
using Slots.Common;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Config;
using Slots.Common.Events;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Bonus.MGAP;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Network;

namespace BrivaRix.Common.Bonuses
{
    public class MGAPBonus :
        IListener<CoinsPurchasedEvent>,
        IListener<PurchaseRestoredEvent>,
        IListener<UserInfoLoadedEvent>,
        IBonus
    {
        #region Fields

        private readonly FeaturesChecker.FeaturesChecker _featureChecker;
        private readonly StageManager _stageManager;

        private readonly StageFactory _stageFactory;

        private readonly IEventAggregator _eventAggregator;

        private readonly MGAPChecker _mgapChecker;

        /// <summary>
        /// Tickets waiting to be shown. The head is removed only after its sub-stage attempt ends,
        /// so a ticket being shown still makes IsBonusAvailable true.
        /// </summary>
        private readonly Queue<int> _mgapQueue = new Queue<int>();

        /// <summary>
        /// Tickets already taken for showing, successful or not. Nothing in this class removes
        /// entries, so AddMGAPToQueue rejects any ticket that has been attempted before.
        /// </summary>
        private readonly List<int> _listCollectedMGAP = new List<int>();

        /// <summary>
        /// The active collection run; null or completed means a new run may start.
        /// TryCollectMiniGameInternal sets it back to null when it finishes.
        /// </summary>
        Task _currentCollectingMGAP;
        /// <summary>
        /// Static, so every MGAPBonus instance shares this one lock.
        /// </summary>
        private readonly static object _lockObject = new object();

        #endregion

        #region Constructor

        protected MGAPBonus()
        {

        }

        public MGAPBonus(
            FeaturesChecker.FeaturesChecker featureChecker,
            StageManager stageManager,
            StageFactory stageFactory,
            IEventAggregator eventAggregator,
            MGAPChecker mgapChecker)
        {
            _featureChecker = featureChecker;
            _stageManager = stageManager;
            _stageFactory = stageFactory;
            _eventAggregator = eventAggregator;
            _mgapChecker = mgapChecker;
            // Gives the checker a back-reference so its poll results reach AddMGAPToQueue; the
            // checker reads MGAP with ?. and so drops results while it is unset.
            _mgapChecker.MGAP = this;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns default(T), null for a reference T, after a run was started and awaited. It
        /// returns a new T when the queue is empty or a run is still active.
        /// </summary>
        public async Task<T> TryCollect<T>(StageBase requestedStage, CancellationToken cancellationToken = default) where T : StageResultWithException, new()
        {
            if (await IsBonusAvailable && (_currentCollectingMGAP == null || _currentCollectingMGAP.IsCompleted))
            {
                _currentCollectingMGAP = TryCollectMiniGameInternal(requestedStage);

                await _currentCollectingMGAP;

                return default(T);
            }

            return new T();
        }

        private async Task TryCollectMiniGameInternal(StageBase requestedStage)
        {
            try
            {
                // Checked once before the loop: the requested stage must be current, the feature
                // enabled and the queue non-empty. A stage change during the loop does not stop
                // it.
                var cantCollect = requestedStage != _stageManager.CurrentStage ||
                                  !_featureChecker.IsEnabled(FeaturesChecker.FeatureType.MiniGameAfterPurchase) ||
                                  _mgapQueue.Count == 0;

                // Also drains tickets enqueued while earlier ones were being shown.
                while (!cantCollect && _mgapQueue.Count > 0)
                {
                    var tranTicket = 0;

                    lock (_lockObject)
                    {
                        // Peek instead of Dequeue keeps the ticket counted while it is shown.
                        // Recording it first stops a repeated server report from queuing it again.
                        tranTicket = _mgapQueue.Peek();
                        _listCollectedMGAP.Add(tranTicket);
                    }

                    MGAPSubStage mgapSubStage = null;

                    try
                    {
                        mgapSubStage = _stageFactory.MGAPSubStage();
                        mgapSubStage.Initialize(tranTicket);

                        var miniGameResult = await _stageManager.CurrentStage
                                .ShowSubStage<StageParamsBase, StageResultBase>(mgapSubStage, StageParamsBase.Empty);

                        // Rethrowing sends a failed sub-stage to the catch below, so it is
                        // reported as a failed impression, not a success.
                        if (miniGameResult is StageResultWithException)
                        {
                            throw ((StageResultWithException)miniGameResult).Exception;
                        }

                        EventStream.PostEvent(new BrivaRixEventInfo(BrivaRixEventNames.MGAP_IMPRESSION_SUCCESS)
                            .info($"TRAN_TICKET={tranTicket}"));

                    }
                    catch (Exception error)
                    {
                        LogManager.GetCurrentClassLogger().LogException(LogLevel.Error, "MGAP: Can't collect MGAP:", error);

                        EventStream.PostEvent(new BrivaRixEventInfo(BrivaRixEventNames.MGAP_IMPRESSION_FAIL)
                            .info($"TRAN_TICKET={tranTicket}"));
                    }
                    finally
                    {
                        // Each ticket is attempted once, whatever the outcome. For example, with
                        // queue [7, 9], if showing 7 throws, FAIL is posted for 7, 7 is dequeued
                        // and 9 is tried next.
                        lock (_lockObject)
                        {
                            _mgapQueue.Dequeue();
                        }

                        mgapSubStage = null;
                    }
                }
            }
            catch (Exception error)
            {
                // Catches errors outside the per-ticket handling, such as in the entry checks, so
                // they are logged instead of faulting the awaited task.
                LogManager.GetCurrentClassLogger().LogException(LogLevel.Error, "MGAP: Error while collecting MGAP: ", error);
            }
            finally
            {
                _currentCollectingMGAP = null;
            }
        }

        #endregion

        #region IBonus memebers

        /// <summary>
        /// Both properties report the same thing: whether any ticket is queued.
        /// </summary>
        public Task<bool> IsBonusAvailable
        {
            get { return Task.FromResult(_mgapQueue.Count > 0); }
        }

        public Task<bool> IsNeedRecovery
        {
            get { return Task.FromResult(_mgapQueue.Count > 0); }
        }

        #endregion

        #region MGAPChecker

        public class MGAPChecker : IListener<CoinsPurchasedEvent>
        {
            #region Fields

            public MGAPBonus MGAP { get; set; }

            /// <summary>
            /// Defaults: 3000 ms between polls and at most 5 polls. The constructor may replace
            /// both from config.
            /// </summary>
            protected int MGAPLoopTime = 3000;
            protected int MGAPLoopCount = 5;

            readonly SemaphoreSlim _restoreSemaphoreSlim = new SemaphoreSlim(1);

            private readonly RequestFacade _requestFacade;

            private readonly LobbyService _lobbyService;

            private readonly DynamicConfig _dynamicConfig;

            private readonly FeaturesChecker.FeaturesChecker _featuresChecker;

            #endregion

            #region Constructor

            public MGAPChecker(
                LobbyService lobbyService,
                DynamicConfig dynamicConfig,
                FeaturesChecker.FeaturesChecker featuresChecker,
                RequestFacade requestFacade)
            {
                _lobbyService = lobbyService;
                _dynamicConfig = dynamicConfig;
                _featuresChecker = featuresChecker;
                _requestFacade = requestFacade;

                int loopTime, loopCount;
                // A missing or non-numeric config value fails TryParse and keeps the default.
                if (int.TryParse(_dynamicConfig.Get<string>("other:MGAPLoopTime"), out loopTime)) MGAPLoopTime = loopTime;
                if (int.TryParse(_dynamicConfig.Get<string>("other:MGAPLoopCount"), out loopCount)) MGAPLoopCount = loopCount;
            }

            #endregion

            #region Methods

            /// <summary>
            /// Does nothing when the feature is off. The semaphore makes concurrent calls wait so
            /// that only one poll loop runs at a time.
            /// </summary>
            public async Task CheckMGAP()
            {
                if (_featuresChecker.IsEnabled(FeaturesChecker.FeatureType.MiniGameAfterPurchase))
                {
                    await _restoreSemaphoreSlim.WaitAsync();

                    try
                    {
                        var retryTimes = MGAPLoopCount;
                        bool needRecovery;

                        // Polls, then always waits MGAPLoopTime, even after a hit. It stops once a
                        // poll finds tickets or after MGAPLoopCount polls. With the defaults that
                        // is up to 5 polls and about 15 s. A count of 0 or less still polls once,
                        // because --retryTimes gives -1.
                        do
                        {
                            needRecovery = await CollectMGAP();
                            await Task.Delay(MGAPLoopTime);

                        }
                        while (!needRecovery && --retryTimes > 0);
                    }
                    catch (Exception exception)
                    {
                        NLog.LogManager.GetCurrentClassLogger().WarnException($"CheckMGAP unhandled exception", exception);
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                    }
                    finally
                    {
                        _restoreSemaphoreSlim.Release();
                    }
                }
            }

            /// <summary>
            /// Returns true only when the call succeeds and reports at least one transaction; those
            /// transactions are passed to the bonus queue.
            /// </summary>
            async Task<bool> CollectMGAP()
            {
                // With MGAP unset, the whole screen argument becomes null.
                var result = await _requestFacade.SafeCall(() => _lobbyService.GetMgapStatusAsync(), MGAP?._stageManager.CurrentStage.Screen);

                if (!result.Success)
                {
                    return false;
                }

                var mgapInfo = result.Result;
                if (mgapInfo.mgapInfo != null && mgapInfo.mgapInfo.transactions.Count > 0)
                {
                    MGAP?.AddMGAPToQueue(mgapInfo.mgapInfo);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// async void: the publisher does not wait for the poll loop, and CheckMGAP catches its
            /// own errors inside the loop.
            /// </summary>
            public async void Handle(CoinsPurchasedEvent message)
            {
                await CheckMGAP();
            }
            #endregion
        }

        #endregion

        #region IListener members

        /// <summary>
        /// Uses ticket info carried by the purchase itself. The checker also handles this event by
        /// polling, and duplicates are filtered in AddMGAPToQueue.
        /// </summary>
        public void Handle(CoinsPurchasedEvent message)
        {
            if (message.MGAPInfo != null && message.MGAPInfo.transactions.Count > 0)
            {
                AddMGAPToQueue(message.MGAPInfo);
            }
        }

        public void Handle(PurchaseRestoredEvent message)
        {
            if (message.PaymentInfo.MGapInfo != null && message.PaymentInfo.MGapInfo.transactions.Count > 0)
            {
                AddMGAPToQueue(message.PaymentInfo.MGapInfo);
            }
        }

        /// <summary>
        /// Clears mgapInfo even when nothing was queued, so later readers of the same response
        /// object never see it.
        /// </summary>
        public void Handle(UserInfoLoadedEvent message)
        {
            if (message.Response.userInfo.mgapInfo != null && message.Response.userInfo.mgapInfo.transactions.Count > 0)
            {
                AddMGAPToQueue(message.Response.userInfo.mgapInfo);
            }

            //If we have already added MGAP to queue from UserInfo event 
            //then we should clear it to avoid second MGAP appearence on tutorial stage skip.
            message.Response.userInfo.mgapInfo = null;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Virtual, so a derived type can change how tickets are accepted.
        /// </summary>
        protected virtual void AddMGAPToQueue(MgapInfo mgapInfo)
        {
            // While the feature is off, incoming tickets are dropped, not kept for later.
            if (!_featureChecker.IsEnabled(FeaturesChecker.FeatureType.MiniGameAfterPurchase))
            {
                return;
            }

            foreach (var minigameTransaction in mgapInfo.transactions)
            {
                lock (_lockObject)
                {
                    // Deduplicates against both the pending queue and the tickets already taken.
                    // For example, transactions [4, 4, 5] with 5 already taken enqueue a single 4.
                    if (_mgapQueue.Contains(minigameTransaction) || _listCollectedMGAP.Contains(minigameTransaction))
                    {
                        continue;
                    }

                    _mgapQueue.Enqueue(minigameTransaction);
                }

            }

            //if first bonus has come and we don't have opened scene - try to show it
            if (_mgapQueue.Count > 0 && (_currentCollectingMGAP == null || _currentCollectingMGAP.IsCompleted))
            {
                // Only signals on the game's context; starting the run is left to the listeners of
                // CollectMGAPEvent. The count and task checks above run outside the lock.
                ContextMarshaller.MarshalAsync(Static.Game, () =>
                {
                    _eventAggregator.SendMessage(new CollectMGAPEvent());
                });
            }
        }
        #endregion
    }
}
