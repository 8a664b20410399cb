/*
 * Runs a slot game round by round on top of a state machine reached through GameLogic. It wires
 * handlers and lazy animations to states and transitions, and holds the last two server spin
 * responses as shared state. Each MakeRequest fetches a response through DoSpinRequestAsync. The
 * reels are stopped with a behavior picked from that response, and NextProcess then routes to
 * bonus, scatter, re-spin, free-spin or regular states by comparing the current and previous
 * responses. StartGame must run first: it builds the reel strips and behaviors, restarts the
 * machine and jumps into any round the start response says is unfinished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.SlotBehavior;
using FreeSpins = ReelsEngine.EventArgs.FreeSpins;
using ReSpins = ReelsEngine.EventArgs.ReSpins;
using Evtero.Actions;

namespace ReelsEngine.BaseGame
{
    /// <summary>
    /// Every transition in this class goes through ReelsStates.GoTo, and most handlers end in one,
    /// so a handler's last GoTo decides where the round goes next.
    /// </summary>
    public class BaseReelsGame
        : AbstractReelsGame
    {
        protected const int SCATTER_MINIGAME_ID = 1;

        /// <summary>
        /// Replaced on every MakeRequest; previousResponse keeps the one before it. Comparing the
        /// two detects the spin on which free spins or re-spins ran out.
        /// </summary>
        protected SpinResponse currentResponse;
        protected SpinResponse previousResponse;

        /// <summary>
        /// Built in StartGame. It is only read inside LazyActions and handlers, so these must not
        /// run before StartGame.
        /// </summary>
        protected SlotBehaviorProvider _behaviorProvider;

        /// <summary>
        /// None is the default value and only holds until StartGame sets the real state.
        /// </summary>
        private enum SpinnedReelsState
        {
            None,
            RegularSpin,
            FreeSpin,
            GiftFreeSpin,
        }
        /// <summary>
        /// Reel strips per mode, each already transposed by TransformSpinnedReels;
        /// _startGameSpinnedReels is the fallback when a config gives none.
        /// </summary>
        private List<List<int>> _spinnedReels;
        private List<List<int>> _freeSpinReels;
        private List<List<int>> _giftSpinReels;
        private List<List<int>> _startGameSpinnedReels;
        /// <summary>
        /// Caches the mode last handed to IconEnumerator, so SetSpinnedReels only pushes strips
        /// when the mode changes.
        /// </summary>
        private SpinnedReelsState _spinnedReelsState;

        /// <summary>
        /// Auto spins still to run. _lastAutoSpin is set once the final one has been issued or
        /// StopAutoSpin is called, and the next idle point then ends the series.
        /// </summary>
        protected long _autoSpinsCount;
        protected bool _lastAutoSpin;
        /// <summary>
        /// Compared with the server's ReSpinCount: a count at or above it starts a new re-spin
        /// series. With the default 0, any positive count takes that branch.
        /// </summary>
        protected int _maxReSpinsQuantity;
     
    
        /// <summary>
        /// Must be assigned before spinning; while it is null, entering MakeRequest does nothing
        /// and the machine stays there.
        /// </summary>
        public Func<Task<SpinResponse>> DoSpinRequestAsync;

        /// <summary>
        /// Every event starts with an empty delegate, so raising one with no subscribers cannot
        /// throw a null reference.
        /// </summary>
        public event Action<long> AutoSpinsStarted = delegate { };
        public event Action<long> AutoSpinsFinished = delegate { };
        public event Action<long> AutoSpin = delegate { };
        public event Action OnFreeSpinInResponse = delegate { };
        public event Action OnReSpinInResponse = delegate { };
        public event Action OnScatterInResponse = delegate { };
        public event Action OnBonusInResponse = delegate { };
        public event Action BonusRecovery = delegate { };
        public event Action Bonus = delegate { };

        public event Action<FreeSpins.Recovery> FreeSpinRecovery = delegate { };
        public event Action<FreeSpins.Start> StartFreeSpins = delegate { };
        public event Action<FreeSpins.End> EndFreeSpins = delegate { };

        public event Action<FreeSpins.UpdateCount> OnUpdateFreeSpinCount = delegate { };
        public event Action<FreeSpins.IsGiftFreeSpins> IsGiftFreeSpinsGained = delegate { };

        public event Action<ReSpins.Start> ReSpinStart = delegate { };
        public event Action<ReSpins.Recovery> ReSpinRecovery = delegate { };
        public event Action<ReSpins.Last> LastReSpin = delegate { };
        public event Action<ReSpins.End> EndReSpin = delegate { };

        public event Action<Awaiter<bool>> EndSpin = delegate { };
        public event Action OnSlotStop = delegate { };
        public event Action<List<List<int>>> StartScatter = delegate { };

        public event Action StartMakeRequest = delegate { };
        public event Action EndMakeRequest = delegate { };

        public event Action<long, double> OnUpdateBalance = delegate { };

        public event Action<Awaiter> EnterSlot = delegate { };

        public event Action<double> ExperienceMultiplierChanged = delegate { };


        public BaseReelsGame(IGameConfig gameConfig, int maxReSpinsQuantity = 0)
            : base(gameConfig)
        {
            _maxReSpinsQuantity = maxReSpinsQuantity;
        }

        /// <summary>
        /// Returns null until a GameEnvironment is set; ReelEngine below follows the same rule.
        /// </summary>
        public BaseGameLogic GameLogic
        {
            get
            {
                if (GameEnvironment == null)
                    return null;
                return GameEnvironment.GameLogic;
            }
        }

        public ReelEngine ReelEngine
        {
            get
            {
                if (GameEnvironment == null)
                    return null;
                return GameEnvironment.ReelEngine;
            }
        }

        /// <summary>
        /// Writes straight into currentResponse, so it needs a response to exist. Current and total
        /// are both set to count and IsScatter to true; a later NextProcess with free spins left
        /// then takes the StartFreeSpin branch, unless an earlier branch matches first.
        /// </summary>
        public void SetCountFreeSpins(int count)
        {
            currentResponse.CurrentFreeSpins = count;
            currentResponse.TotalFreeSpins = count;
            currentResponse.IsScatter = true;
        }

        /// <summary>
        /// Registers a one-shot handler on ReelEngine.SlotsStoped. It unsubscribes itself first, so
        /// a second stop does not replay it. It then posts the win to the balance, raises EndSpin
        /// and waits on the awaiter that listeners receive before moving to the given state.
        /// </summary>
        private void PostEventAfterStopping(Evtero.FastString state)
        {
            Action PostEvent = null;
            PostEvent = async () =>
            {
                ReelEngine.SlotsStoped -= PostEvent;
                UpdateBalance(currentResponse.WinAmount, currentResponse.FreeSpinsAmount);

                Awaiter<bool> awaiter = new Awaiter<bool>();
                this.EndSpin(awaiter);

                await awaiter;

                ReelsStates.GoTo(GameLogic, state);
            };

            ReelEngine.SlotsStoped += PostEvent;
        }

        /// <summary>
        /// Virtual so subclasses can change how the win and free-spin amount reach the balance; the
        /// base only forwards them to OnUpdateBalance.
        /// </summary>
        protected virtual void UpdateBalance(long winAmount, double freeSpinsAmount)
        {
            OnUpdateBalance(winAmount, freeSpinsAmount);
        }

        /// <summary>
        /// Each LazyAction defers reading currentResponse until the animation runs, so it uses the
        /// response current at that moment, not at wiring time.
        /// </summary>
        protected virtual void CreateRegularSpinAnimation()
        {
            GameLogic.Idle.EnterAction = new LazyAction(() => _behaviorProvider.RegularSpinBehavior.AfterSpin(currentResponse.WinLines, currentResponse.ViewReels));
            // Default stop animation; MakeRequestToStoppingNextProcess overwrites
            // Stopping.EnterAction on each spin with one chosen for that response.
            GameLogic.Stopping.EnterAction = new LazyAction(() => _behaviorProvider.RegularSpinBehavior.StopSpin(currentResponse.ViewReels));

            // An active auto-spin series, including its last spin, uses the auto-spin start
            // animation.
            GameLogic.IdleToMakeRequest.Animation = new LazyAction(() =>
                _autoSpinsCount > 0 || _lastAutoSpin
                       ? _behaviorProvider.AutoSpinBehavior.StartSpin()
                       : _behaviorProvider.RegularSpinBehavior.StartSpin());

          
        }

        protected virtual void CreateRegularSpinLogic()
        {
            // Entered after every plain result. Order matters here: the check for free spins just
            // ending comes before auto-spin, so a series that ends mid auto-play first shows the
            // free-spin ending.
            GameLogic.RegularSpin.Entered += () =>
            {
                if (previousResponse != null && previousResponse.CurrentFreeSpins > 0 && currentResponse.CurrentFreeSpins == 0)
                {
                    // Clearing the old count stops the check above from matching again when
                    // EndFreeSpin returns here with auto spins left, which would loop back to
                    // EndFreeSpin.
                    previousResponse.CurrentFreeSpins = 0;
                    ReelsStates.GoTo(GameLogic, ReelsStates.EndFreeSpin);
                    return;
                }
                if (_autoSpinsCount > 0 || _lastAutoSpin)
                {
                    ReelsStates.GoTo(GameLogic, ReelsStates.MakeRequest);
                    return;
                }
                ReelsStates.GoTo(GameLogic, ReelsStates.Idle);
            };
        }

        protected virtual void CreateAutoSpinAnimation()
        {
            // Bonus results play the bonus win animation. The last auto spin plays none, because
            // AutoSpin.Entered will end the series right after.
            GameLogic.RegularSpinsToAutoSpins.Animation =
                new LazyAction(
                    () =>
                    {
                        if (currentResponse.IsBonus)
                            return _behaviorProvider.BonusBehavior.AfterSpin(currentResponse.WinLines, currentResponse.ViewReels);
                        if (_lastAutoSpin == false)
                            return _behaviorProvider.AutoSpinBehavior.AfterSpin(currentResponse.WinLines, currentResponse.ViewReels);
                        
                        return new EmptyAction();
                    });

            GameLogic.AutoSpin.Entered += () =>
            {
                // The flag set by DoAutoSpin or StopAutoSpin ends the series here: listeners get
                // the remaining count, the counters reset and the game returns to Idle.
                if (_lastAutoSpin)
                {
                    AutoSpinsFinished(_autoSpinsCount);
                    _autoSpinsCount = 0;
                    _lastAutoSpin = false;
                    ReelsStates.GoTo(GameLogic, ReelsStates.Idle);
                }
                else
                {
                    DoAutoSpin();
                }
            };
            // The transition from AutoSpin to MakeRequest uses the free-spin start animation.
            GameLogic.AutoSpinsToMakeRequest.Animation = new LazyAction(() => _behaviorProvider.FreeSpinBehavior.StartSpin());
        }

        /// <summary>
        /// The count is passed before it is decremented. For StartAutoSpin(3), listeners get 3,
        /// then 2, then 1, and after the call that passes 1 the count is 0 and _lastAutoSpin
        /// becomes true.
        /// </summary>
        protected virtual void DoAutoSpin()
        {
            AutoSpin(_autoSpinsCount--);
            _lastAutoSpin = _autoSpinsCount == 0;
        }

        protected virtual void CreateFreeSpinAnimation()
        {
            GameLogic.NextProcessToFreeSpin.Animation = new LazyAction(() => _behaviorProvider.FreeSpinBehavior.AfterSpin(currentResponse.WinLines, currentResponse.ViewReels));
            GameLogic.NextProcessToStartFreeSpin.Animation = new LazyAction(() => _behaviorProvider.ScatterBehavior.AfterSpin(currentResponse.WinLines, currentResponse.ViewReels));
            GameLogic.FreeSpinToMakeRequest.Animation = new LazyAction(() => _behaviorProvider.FreeSpinBehavior.StartSpin());
        }

        protected virtual void CreateFreeSpinLogic()
        {
            // Switches the reels to the free or gift strips and raises StartFreeSpins. It waits
            // until listeners release the awaiter, then pushes the counter and moves on through
            // OnStartFreeSpinsEntered.
            GameLogic.StartFreeSpin.Entered += async () =>
            {  
                SetSpinnedReels(true, currentResponse.IsNextSpinWillBeGift);

                Awaiter awaiter = new Awaiter();
                awaiter.AddRef();

                int freeSpinsCountInWindow = CalculateFreeSpinsQuantity();
                // Spins carried over from before this trigger: 0 with no earlier response, or when
                // all of the earlier remaining spins were gift spins.
                int remainedFreeSpinCount = previousResponse == null || previousResponse.giftFreeSpins == previousResponse.CurrentFreeSpins 
                    ? 0 
                    : previousResponse.CurrentFreeSpins;
                StartFreeSpins(new FreeSpins.Start(awaiter, remainedFreeSpinCount, currentResponse.TotalFreeSpins, freeSpinsCountInWindow, currentResponse.freeSpinModeId));

                await awaiter;

                UpdateFreeSpinCount(currentResponse.CurrentFreeSpins,
                                    currentResponse.TotalFreeSpins,
                                    currentResponse.IncreasingFreeSpinMultiplier);

                OnStartFreeSpinsEntered();
            };

            // Before each free spin, the gift check can switch to gift strips and lets listeners
            // react before the request is made.
            GameLogic.FreeSpin.Entered += async () =>
            {
                await CheckForGiftFreeSpins();

                OnFreeSpinEntered();
            };
            // Leaving FreeSpin refreshes the shown counter from the response that was current
            // then.
            GameLogic.FreeSpin.Exited += () =>
            {
                UpdateFreeSpinCount(currentResponse.CurrentFreeSpins,
                    currentResponse.TotalFreeSpins,
                    currentResponse.IncreasingFreeSpinMultiplier);
            };

            // Restores the regular strips and waits for the end-of-series presentation. Auto play
            // then goes on through RegularSpin, which issues the next request; otherwise the game
            // returns to Idle.
            GameLogic.EndFreeSpin.Entered += async () =>
            {
                SetSpinnedReels(false);

                Awaiter awaiter = new Awaiter();
                awaiter.AddRef();

                EndFreeSpins(new FreeSpins.End(awaiter, currentResponse.FreeSpinsAmount, currentResponse.TotalFreeSpins,
                                     currentResponse.freeSpinModeId));

                await awaiter;

                if (_autoSpinsCount > 0)
                {
                    ReelsStates.GoTo(GameLogic, ReelsStates.RegularSpin);
                }
                else
                {
                    ReelsStates.GoTo(GameLogic, ReelsStates.Idle);
                }
            };
        }

        protected virtual void CreateReSpinAnimation()
        {
            GameLogic.NextProcessToReSpin.Animation = new LazyAction(() => _behaviorProvider.ReSpinBehavior.AfterSpin(currentResponse.WinLines, currentResponse.ViewReels)); 
            GameLogic.NextProcessToLastReSpin.Animation = new LazyAction(() => _behaviorProvider.ReSpinBehavior.AfterSpin(currentResponse.WinLines, currentResponse.ViewReels)); 
            GameLogic.NextProcessToStartReSpin.Animation = new LazyAction(() => _behaviorProvider.ReSpinBehavior.AfterSpin(currentResponse.WinLines, currentResponse.ViewReels)); 
            // The end of a re-spin series only plays a win animation when free spins are still
            // running; otherwise it plays nothing.
            GameLogic.NextProcessToEndReSpin.Animation = new LazyAction(() => currentResponse.CurrentFreeSpins > 0 
                                                                                 ? _behaviorProvider.ReSpinBehavior.AfterSpin(currentResponse.WinLines, currentResponse.ViewReels)
                                                                                 : new EmptyAction()); 
            GameLogic.ReSpinToMakeRequest.Animation = new LazyAction(() => _behaviorProvider.ReSpinBehavior.StartSpin()); 
            GameLogic.LastReSpinToMakeRequest.Animation = new LazyAction(() => _behaviorProvider.ReSpinBehavior.StartSpin()); 
        }

        protected virtual void CreateReSpinLogic()
        {
            // StartReSpin and LastReSpin both hold the state until listeners release the awaiter.
            // They pass the configured maximum and the server count left.
            GameLogic.StartReSpin.Entered += async () =>
            {
                Awaiter awaiter = new Awaiter();
                awaiter.AddRef();

                ReSpinStart(new ReSpins.Start(awaiter, _maxReSpinsQuantity, currentResponse.ReSpinCount));

                await awaiter;

                OnStartReSpinsEntered();
            };

            GameLogic.ReSpin.Entered += () =>
            {
                OnReSpinEntered();
            };

            GameLogic.LastReSpin.Entered += async () =>
            {
                Awaiter awaiter = new Awaiter();
                awaiter.AddRef();

                LastReSpin(new ReSpins.Last(awaiter, _maxReSpinsQuantity, currentResponse.ReSpinCount));

                await awaiter;

                ReelsStates.GoTo(GameLogic, ReelsStates.MakeRequest);
            };

            // Re-spins return to a running free-spin series when one exists. Otherwise RegularSpin
            // takes over if free spins just ended or auto play is active, because its handler
            // deals with both cases; the rest goes to Idle.
            GameLogic.EndReSpin.Entered += () =>
            {
                EndReSpin(new ReSpins.End(_maxReSpinsQuantity, 0));

                if (currentResponse.CurrentFreeSpins > 0)
                {
                    ReelsStates.GoTo(GameLogic, ReelsStates.FreeSpin);
                }
                else
                {
                    if ((previousResponse != null && previousResponse.CurrentFreeSpins > 0 && currentResponse.CurrentFreeSpins == 0) ||
                        (_autoSpinsCount > 0 || _lastAutoSpin))
                    {
                        ReelsStates.GoTo(GameLogic, ReelsStates.RegularSpin);
                    }
                    else
                    {
                        ReelsStates.GoTo(GameLogic, ReelsStates.Idle);
                    }
                }
            };
        }

        /// <summary>
        /// Hooks for subclasses to put extra steps between the start presentation and the first
        /// spin; the base goes straight on.
        /// </summary>
        protected virtual void OnStartFreeSpinsEntered()
        {
            ReelsStates.GoTo(GameLogic, ReelsStates.FreeSpin);
        }

        protected virtual void OnStartReSpinsEntered()
        {
            ReelsStates.GoTo(GameLogic, ReelsStates.ReSpin);
        }

        /// <summary>
        /// Listeners get the server multiplier plus one: a server value of 0 is shown as 1.
        /// </summary>
        protected void UpdateFreeSpinCount(int currentFreeSpins, int totalFreeSpins, int increasingFreeSpinMultiplier)
        {
            OnUpdateFreeSpinCount(new FreeSpins.UpdateCount(currentFreeSpins, totalFreeSpins, increasingFreeSpinMultiplier + 1));
        }

        protected virtual void OnFreeSpinEntered()
        {
            ReelsStates.GoTo(GameLogic, ReelsStates.MakeRequest);
        }
        
        protected virtual void OnReSpinEntered()
        {
            ReelsStates.GoTo(GameLogic, ReelsStates.MakeRequest);
        }

        /// <summary>
        /// Only switches to gift strips, never back. The awaiter gets no AddRef here, unlike the
        /// start and end handshakes.
        /// </summary>
        protected async Task CheckForGiftFreeSpins()
        {
            if (currentResponse.IsNextSpinWillBeGift)
                SetSpinnedReels(true, true);

            Awaiter awaiter = new Awaiter();

            IsGiftFreeSpinsGained(new FreeSpins.IsGiftFreeSpins(awaiter, currentResponse.giftFreeSpins, currentResponse.CurrentFreeSpins));
           
            await awaiter;
        }

        protected virtual void CreateScatterAnimation()
        {
            GameLogic.NextProcessToScatter.Animation = new LazyAction(() => _behaviorProvider.ScatterBehavior.AfterSpin(currentResponse.WinLines, currentResponse.ViewReels));
        }

        protected virtual void CreateScatterLogic()
        {
            GameLogic.Scatter.Entered += () =>
            {
                StartScatter(currentResponse.ViewReels);
            };

            // Clears IsScatter as the machine leaves Scatter, so the next NextProcess does not
            // send it back to Scatter or to StartFreeSpin.
            GameLogic.ScatterToNextProcess.Triggered += arg => currentResponse.IsScatter = false;
        }

        /// <summary>
        /// Returns how many free spins this trigger added, as shown in the start window. The rise
        /// in CurrentFreeSpins over the previous response is counted, plus one when the total
        /// exceeds the current count. Example: previous 3, current 13, total 15 gives 10, then 11.
        /// A rise of 1 or less gives 0.
        /// </summary>
        private int CalculateFreeSpinsQuantity()
        {
            int quantity = 0;
            if (currentResponse != null)
            {
                int prevFreeSpinsRemained = previousResponse != null ? previousResponse.CurrentFreeSpins : 0;
                int curFreeSpinsRemained = currentResponse.CurrentFreeSpins - prevFreeSpinsRemained;

                if (curFreeSpinsRemained > 1)
                {
                    quantity = currentResponse.TotalFreeSpins > currentResponse.CurrentFreeSpins
                                                ? curFreeSpinsRemained + 1
                                                : curFreeSpinsRemained;
                }
            }
            return quantity;
        }

        protected virtual void CreateBonusAnimation()
        {
            GameLogic.NextProcessToBonus.Animation = new LazyAction(() => _behaviorProvider.BonusBehavior.AfterSpin(currentResponse.WinLines, currentResponse.ViewReels));
        }

        protected virtual void CreateBonusLogic()
        {
            // BonusRecovery fires when the Idle-to-Bonus transition finishes, Bonus when the
            // NextProcess-to-Bonus one does. Leaving Bonus clears IsBonus so NextProcess does not
            // route there again.
            GameLogic.IdleToBonus.Finished += () => BonusRecovery();
            GameLogic.NextProcessToBonus.Finished += () => Bonus();
            GameLogic.BonusToNextProcess.Triggered += arg => currentResponse.IsBonus = false;
        }

        protected virtual void CreateFreeSpinRecoveryAnimation()
        {
            GameLogic.FreeSpinRecoveryToMakeRequest.Animation = new LazyAction(() => _behaviorProvider.FreeSpinBehavior.StartSpin());
        }

        protected virtual void CreateReSpinRecoveryAnimation()
        {
            GameLogic.ReSpinRecoveryToMakeRequest.Animation = new LazyAction(() => _behaviorProvider.ReSpinBehavior.StartSpin());
        }

        protected virtual void CreateFreeSpinRecoveryLogic()
        {
            // Resumes free spins after a restart. The gift check comes first, and a re-spin series
            // that was cut off is resumed by the same rule as ReSpinsOnStartGame, but without
            // raising ReSpinRecovery. Otherwise the next free spin is requested.
            GameLogic.FreeSpinRecovery.Entered += async () =>
            {
                await CheckForGiftFreeSpins();

                if (currentResponse.ReSpinCount > 0)
                {
                    if (currentResponse.ReSpinCount >= _maxReSpinsQuantity)
                    {
                        ReelsStates.GoTo(GameLogic, ReelsStates.StartReSpin);
                    }
                    else
                    {
                        ReelsStates.GoTo(GameLogic, currentResponse.ReSpinCount == 1
                                                        ? ReelsStates.LastReSpin
                                                        : ReelsStates.ReSpinRecovery);
                    }
                }
                else
                {
                    ReelsStates.GoTo(GameLogic, ReelsStates.MakeRequest);
                }
            };
        }

        protected virtual void CreateReSpinRecoveryLogic()
        {
            GameLogic.ReSpinRecovery.Entered += () =>
            {
                ReelsStates.GoTo(GameLogic, ReelsStates.MakeRequest);
            };
        }

        /// <summary>
        /// Wires the core loop: MakeRequest, then Stopping, then NextProcess, then the mode state.
        /// After that it calls the animation and logic builders; each builder is virtual.
        /// </summary>
        protected override void CreateGameLogic()
        {    
            GameLogic.MakeRequest.Entered += async () =>
            {
                if (DoSpinRequestAsync != null)
                {
                    // The shift happens before the await, so previousResponse already holds the
                    // old response while the request is in flight.
                    previousResponse = currentResponse;
                    currentResponse = await DoSpinRequestAsync();
                   
                    // A null response makes no transition, so the machine stays in MakeRequest.
                    if (currentResponse != null)
                    {
                        ExperienceMultiplierChanged(currentResponse.ExperienceMultiplier);
                        ReelsStates.GoTo(GameLogic, ReelsStates.NextProcess);
                    }
                }
            };

            GameLogic.MakeRequestToStoppingNextProcess.Triggered += arg =>
            {
                // The stop animation is chosen by priority: scatter first, then free spin, then
                // re-spin, then regular. A scatter that grants free spins therefore stops with the
                // scatter animation.
                if (currentResponse.IsScatter)
                {
                    GameLogic.Stopping.EnterAction = _behaviorProvider.ScatterBehavior.StopSpin(currentResponse.ViewReels);
                }
                else if (currentResponse.CurrentFreeSpins > 0)
                {
                    GameLogic.Stopping.EnterAction = _behaviorProvider.FreeSpinBehavior.StopSpin(currentResponse.ViewReels);
                }
                else if (currentResponse.ReSpinCount > 0)
                {
                    GameLogic.Stopping.EnterAction = _behaviorProvider.ReSpinBehavior.StopSpin(currentResponse.ViewReels);
                }
                else
                {
                    GameLogic.Stopping.EnterAction = _behaviorProvider.RegularSpinBehavior.StopSpin(currentResponse.ViewReels);
                }

                // NextProcess is entered only after the reels report they stopped and EndSpin
                // listeners have finished.
                PostEventAfterStopping(ReelsStates.NextProcess);
            };


            // Routes a finished spin by priority: bonus, then a scatter game, then re-spins, then
            // the spin that ended a re-spin series, then free spins, then regular play. OnSlotStop
            // is raised after whichever branch runs.
            GameLogic.NextProcess.Entered += () =>
            {
                if (currentResponse.IsBonus)
                {
                    OnBonusInResponse();
                    ReelsStates.GoTo(GameLogic, ReelsStates.Bonus);
                }
                else if (IsScatterGame(currentResponse))
                {
                    OnScatterInResponse();
                    ReelsStates.GoTo(GameLogic, ReelsStates.Scatter);
                }
                else if (currentResponse.ReSpinCount > 0)
                {
                    OnReSpinInResponse();
                    // When the server count has reached the configured maximum, a new re-spin
                    // series starts; a count of 1 means the final re-spin, otherwise the series continues.
                    ReelsStates.GoTo(GameLogic, currentResponse.ReSpinCount >= _maxReSpinsQuantity ? ReelsStates.StartReSpin : (currentResponse.ReSpinCount == 1 ? ReelsStates.LastReSpin : ReelsStates.ReSpin));
                }
                else if (previousResponse != null && previousResponse.ReSpinCount > 0 && currentResponse.ReSpinCount == 0)
                {
                    ReelsStates.GoTo(GameLogic, ReelsStates.EndReSpin);
                }
                else if (currentResponse.CurrentFreeSpins > 0)
                {
                    if (currentResponse.IsScatter)
                    {
                        OnFreeSpinInResponse();
                        ReelsStates.GoTo(GameLogic, ReelsStates.StartFreeSpin);
                    }
                    else
                    {
                        ReelsStates.GoTo(GameLogic, ReelsStates.FreeSpin);
                    }
                }
                else
                {
                    // The last auto spin ends here when it lands on a plain result, before
                    // RegularSpin sends the game to Idle.
                    if (_lastAutoSpin)
                    {
                        AutoSpinsFinished(_autoSpinsCount);
                        _autoSpinsCount = 0;
                        _lastAutoSpin = false;
                    }
                    ReelsStates.GoTo(GameLogic, ReelsStates.RegularSpin);
                }
                OnSlotStop();
            };

            // On reaching Stop, the stop animation currently set on Stopping is ended.
            GameLogic.StoppingToStop.Triggered += obj => GameLogic.Stopping.EnterAction.End();


            // Inside the class these names read the events' delegate fields, so the delegate
            // values present at this call are the ones added. Handlers must be on StartMakeRequest
            // and EndMakeRequest before this runs.
            GameLogic.MakeRequest.Entering += StartMakeRequest;
            GameLogic.MakeRequest.Exited += EndMakeRequest;

            #region Animation
            CreateRegularSpinAnimation();
            CreateFreeSpinAnimation();
            CreateReSpinAnimation();
            CreateBonusAnimation();
            CreateScatterAnimation();

            CreateFreeSpinRecoveryAnimation();
            CreateReSpinRecoveryAnimation();
            #endregion

            #region Logic
            CreateRegularSpinLogic();
            // Despite its name, this call also wires AutoSpin.Entered, which is why it sits with
            // the logic builders.
            CreateAutoSpinAnimation();
            CreateFreeSpinLogic();
            CreateReSpinLogic();

            CreateBonusLogic();
            CreateScatterLogic();

            CreateFreeSpinRecoveryLogic();
            CreateReSpinRecoveryLogic();
            #endregion

            CreateEnterSlotLogic();
        }

        /// <summary>
        /// Runs once, on the first entry to Idle: the handler removes itself, raises EnterSlot and
        /// waits for listeners.
        /// </summary>
        protected virtual void CreateEnterSlotLogic()
        {
            Action enterEvent = null;
            enterEvent = async () =>
            {
                GameLogic.Idle.Entered -= enterEvent;
                Awaiter awaiter = new Awaiter();
                EnterSlot(awaiter);
                await awaiter;
            };

            GameLogic.Idle.Entered += enterEvent;
        }


        /// <summary>
        /// Free and gift strips fall back to the regular config, then the static one. A null at
        /// every level takes the start-game strips through TransformSpinnedReels.
        /// </summary>
        private void InitSpinnedReels()
        {
            _spinnedReels = TransformSpinnedReels(GameConfig.RegularSpinConfig.SpinedReels ?? GameConfig.StaticConfig.SpinedReels);
            _freeSpinReels = TransformSpinnedReels(GameConfig.FreeSpinConfig.SpinedReels ?? GameConfig.RegularSpinConfig.SpinedReels ?? GameConfig.StaticConfig.SpinedReels);
            _giftSpinReels = TransformSpinnedReels(GameConfig.GiftSpinConfig.SpinedReels ?? GameConfig.RegularSpinConfig.SpinedReels ?? GameConfig.StaticConfig.SpinedReels);
        }

        /// <summary>
        /// Transposes rows into per-reel lists, cut to the shortest row. Example: [[1,2,3],[4,5]]
        /// has a shortest length of 2 and becomes [[1,4],[2,5]], so the third value is dropped.
        /// </summary>
        private List<List<int>> TransformSpinnedReels(int[][] reels)
        {
            if (reels == null)
            {
                return _startGameSpinnedReels;
            }

            var transformedReels = new List<List<int>>();

            int length = reels[0].Length;
            for (int i = 1; i < reels.Length; i++)
            {
                if(length > reels[i].Length)
                    length = reels[i].Length;
            }

            for (int j = 0; j < length; j++)
            {
                var singleReel = new List<int>();
                for (int i = 0; i < reels.Length; i++)
                {
                    singleReel.Add(reels[i][j]);
                }
       
                transformedReels.Add(singleReel);
            }
            return transformedReels;
        }

        /// <summary>
        /// Picks the mode from the two flags; gift only counts when isFreeSpin is true. The strips
        /// go to IconEnumerator only on a change of mode.
        /// </summary>
        private void SetSpinnedReels(bool isFreeSpin, bool isGiftFreeSpin = false)
        {
            var newReelsState = isFreeSpin ? (isGiftFreeSpin ? SpinnedReelsState.GiftFreeSpin : SpinnedReelsState.FreeSpin) : SpinnedReelsState.RegularSpin;
            if (_spinnedReelsState == newReelsState)
                return;
            _spinnedReelsState = newReelsState;
            var spinnedReels = isFreeSpin ?  (isGiftFreeSpin ? _giftSpinReels : _freeSpinReels) : _spinnedReels;
            GameEnvironment.IconEnumerator.SetSpinedReels(spinnedReels);
        }

        /// <summary>
        /// Order matters. _startGameSpinnedReels must be set before InitSpinnedReels because it is
        /// the null fallback. The behaviors must exist before any state handler runs.
        /// </summary>
        public virtual void StartGame(GameEnvironment environment, StartGameResponse startGameResp)
        {
            currentResponse = startGameResp.SpinResponse; 
            environment.IconEnumerator.SetInitialReels(startGameResp.InitialReels);

            _startGameSpinnedReels = startGameResp.SpinedReels;
            InitSpinnedReels();

            // The start mode is set here directly, not through SetSpinnedReels, so the cache
            // matches the strips handed over on the next line.
            _spinnedReelsState = startGameResp.CurrentFreeSpins <= 0
                                     ? SpinnedReelsState.RegularSpin 
                                     : (startGameResp.SpinResponse.IsNextSpinWillBeGift ? SpinnedReelsState.GiftFreeSpin : SpinnedReelsState.FreeSpin);
            environment.IconEnumerator.SetSpinedReels(startGameResp.CurrentFreeSpins <= 0
                                                       ? _spinnedReels
                                                       : (startGameResp.SpinResponse.IsNextSpinWillBeGift ? _giftSpinReels : _freeSpinReels));

            var behaviorFactory = new SlotBehaviorFactory(environment,  GameConfig); 
            _behaviorProvider = new SlotBehaviorProvider
            {
                RegularSpinBehavior = behaviorFactory.CreateBehavior(environment.BehaviorDescriptionProvider.RegularSpinBehaviorDescription),
                FreeSpinBehavior = behaviorFactory.CreateBehavior(environment.BehaviorDescriptionProvider.FreeSpinBehaviorDescription),
                ReSpinBehavior = behaviorFactory.CreateBehavior(environment.BehaviorDescriptionProvider.ReSpinBehaviorDescription),
                AutoSpinBehavior = behaviorFactory.CreateBehavior(environment.BehaviorDescriptionProvider.AutoSpinBehaviorDescription),
                ScatterBehavior = behaviorFactory.CreateBehavior(environment.BehaviorDescriptionProvider.ScatterBehaviorDescription),
                BonusBehavior = behaviorFactory.CreateBehavior(environment.BehaviorDescriptionProvider.BonusBehaviorDescription)
            };


            CreateGame(environment);
           
            // Stopping and starting resets the machine before the resume jumps below.
            GameLogic.StateMachine.Stop();
            GameLogic.StateMachine.Start();

            // Each condition is checked on its own, so one start response can issue more than one
            // GoTo, in this order: bonus, scatter, free spins, re-spins.
            if (startGameResp.HasBonus) BonusOnStartGame();
            if (currentResponse.IsScatter) ScatterOnStartGame(currentResponse.miniGameId);
            if (startGameResp.CurrentFreeSpins > 0) FreeSpinsOnStartGame();
            if (currentResponse.ReSpinCount > 0) ReSpinsOnStartGame();
        }

        /// <summary>
        /// Same rule as NextProcess. With a maximum of 3, a count of 3 starts a new series, 2
        /// resumes through ReSpinRecovery and 1 goes to LastReSpin; only the two resume cases raise
        /// ReSpinRecovery.
        /// </summary>
        protected virtual void ReSpinsOnStartGame()
        {
            if (currentResponse.ReSpinCount >= _maxReSpinsQuantity)
            {
                ReelsStates.GoTo(GameLogic, ReelsStates.StartReSpin);
            }
            else
            {
                ReSpinRecovery(new ReSpins.Recovery(_maxReSpinsQuantity, currentResponse.ReSpinCount));
                ReelsStates.GoTo(GameLogic, currentResponse.ReSpinCount == 1
                                ? ReelsStates.LastReSpin
                                : ReelsStates.ReSpinRecovery);
            }
        }

        /// <summary>
        /// Moves to FreeSpinRecovery first, then raises the recovery event and the counter update
        /// from the start response.
        /// </summary>
        protected virtual void FreeSpinsOnStartGame()
        {
            ReelsStates.GoTo(GameLogic, ReelsStates.FreeSpinRecovery);

            FreeSpinRecovery(new FreeSpins.Recovery(currentResponse.IsNextSpinWillBeGift,
                                                    currentResponse.CurrentFreeSpins,
                                                    currentResponse.TotalFreeSpins,
                                                    currentResponse.FreeSpinsAmount, currentResponse.freeSpinModeId,
                                                    currentResponse.IncreasingFreeSpinMultiplier));

            UpdateFreeSpinCount(currentResponse.CurrentFreeSpins, 
                                currentResponse.TotalFreeSpins,
                                currentResponse.IncreasingFreeSpinMultiplier);
        }

        /// <summary>
        /// Reads IsScatter and ScatterType from currentResponse and matches ScatterType against the
        /// two listed names.
        /// </summary>
        protected virtual bool IsScatterGame(SpinResponse response)
        {
            var miniGamesList = new List<String> { "PAYING", "MINI_GAME" };
            return currentResponse.IsScatter && miniGamesList.Contains(currentResponse.ScatterType);
        }

        protected virtual void ScatterOnStartGame(int miniGameId)
        {
            ReelsStates.GoTo(GameLogic, ReelsStates.Scatter);
        }

        protected virtual void BonusOnStartGame()
        {
            ReelsStates.GoTo(GameLogic, ReelsStates.Bonus);
        }

        /// <summary>
        /// The gift check finishes first, so a gift spin is drawn from the gift strips. This is
        /// async void, so callers cannot await it.
        /// </summary>
        public virtual async void DoSpin()
        {
            await CheckForGiftFreeSpins();
            ReelsStates.GoTo(GameLogic, ReelsStates.MakeRequest);
        }

        /// <summary>
        /// Resets the last-spin flag and announces the full count. The first DoAutoSpin then counts
        /// one spin off.
        /// </summary>
        public virtual void StartAutoSpin(long count)
        {
            _lastAutoSpin = false;
            _autoSpinsCount = count;
            AutoSpinsStarted(_autoSpinsCount);
            DoAutoSpin();
        }

        /// <summary>
        /// Sets the flag that ends the series at the next check point. While reels are stopping and
        /// the stop transition has no animation, it forces Stop. While waiting in AutoSpin, it ends
        /// the series at once and returns to Idle.
        /// </summary>
        public virtual void StopAutoSpin()
        {
            _lastAutoSpin = true;
            if (ReelsStates.ActiveStateIs(GameLogic, ReelsStates.Stopping))
            {
                if (GameLogic.MakeRequestToStoppingNextProcess.Animation == null)
                {
                    DoStop();
                }
            }
            else
            {
                if (ReelsStates.ActiveStateIs(GameLogic, ReelsStates.AutoSpin))
                {
                    AutoSpinsFinished(_autoSpinsCount);
                    _autoSpinsCount = 0;
                    _lastAutoSpin = false;
                    ReelsStates.GoTo(GameLogic, ReelsStates.Idle);
                }
            }
        }

        public virtual void DoStop()
        {
            ReelsStates.GoTo(GameLogic, ReelsStates.Stop);
        }
    }
}
