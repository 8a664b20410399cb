/*
 * Runs a mystery-gift popup as a sub-stage. Under a global overlay it loads the popup, hooks its
 * tap and close events and, when no bonus id is set, asks the bonus service to create one,
 * retrying while the call fails. If no id results or loading failed, it shows an error modal;
 * otherwise it shows the popup over the parent screen. A tap collects the bonus and starts the win
 * animation, and closing the popup credits that win to the session's coins. Afterwards the
 * handlers are detached, the popup is disposed and the stage completes with whether collection
 * succeeded.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Evtero;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Screens.Popups.MysteryGift;
using Slots.Common;
using Slots.Common.Exceptions;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Bonus;
using NLog;

namespace BrivaRix.Common.Stages.MysteryGift
{
    public class MysteryGiftSubStage : StageBase<StageParamsBase, MysterySubStageResult>
    {
        private readonly ScreenFactory _screenFactory;
        private readonly RequestFacade _requestFacade;
        private readonly GameSession _gameSession;
        private readonly BonusService _bonusService;

        public const string MYSTERY_GIFT_TYPE_NAME = "MYSTERY_GIFT";
        private MysteryGiftPopup _popup;
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Win from the last successful collect. It stays 0 until then, so closing the popup
        /// without a successful collect adds 0 coins.
        /// </summary>
        private long _totalWin;
        /// <summary>
        /// Bonus to collect. A value of 0 means none, which makes OnRun create a new bonus.
        /// </summary>
        private int _bonusId;
        /// <summary>
        /// Set only after a successful collect, and reported as the stage result.
        /// </summary>
        private bool _isSuccess;

        public MysteryGiftSubStage(ScreenFactory screenFactory, RequestFacade requestFacade, GameSession gameSession, BonusService bonusService)
        {
            _screenFactory = screenFactory;
            _requestFacade = requestFacade;
            _gameSession = gameSession;
            _bonusService = bonusService;
        }

        public override IViewContext Screen { get { return _popup; } }

        /// <summary>
        /// Call this before the stage runs to collect an existing bonus; without it, or with 0,
        /// OnRun creates one.
        /// </summary>
        public void Initiliaze(int bonusMysteryGiftId)
        {
            _bonusId = bonusMysteryGiftId;
        }

        protected override async void OnRun()
        {
            try
            {
                // The overlay covers popup loading and bonus creation; the finally block disposes
                // it before either popup is shown.
                var overlayDisposer = Static.OverlayManager.ShowGlobalOverlay();
                bool isError = false;
                try
                {
                    _popup = await _screenFactory.GetMysteryGiftPopup();
                    _popup.OnTapBoxAction += OnTapBox;
                    _popup.Close += PopupOnClose;

                    if (_bonusId == 0)
                    {
                        // A null response or a missing bonus leaves _bonusId at 0, which leads to
                        // the error modal below.
                        var bonusResult = await _requestFacade.CallAndRepeatWhileFails(CreateNewMysteryGiftBonus, Parent.Screen, CancellationToken, true);
                        if (bonusResult != null)
                        {
                            if (bonusResult.bonus != null)
                            {
                                _bonusId = bonusResult.bonus.bonusId;
                            }
                        }
                    }
                }
                catch (AppException ex)
                {
                    Log.Error("AppException: Get User Bonuses is failed", ex);
                    isError = true;
                }
                catch (Exception ex)
                {
                    Log.Error("Unknown exception: Get User Bonuses is failed", ex);
                    isError = true;
                }
                finally
                {
                    if(overlayDisposer != null)
                        overlayDisposer.Dispose();
                }

                // A load failure or a missing id shows the error modal instead of the gift, and
                // _isSuccess stays false.
                if (_bonusId == 0 || isError)
                {
                    await SomethingWentWrong();
                }
                else
                {
                    // Cleanup and completion wait until this await returns; taps and close are
                    // handled through the events meanwhile.
                    await ((IViewContext)Parent.Screen).ShowNormal<bool>(_popup, CancellationToken, 0.75f);
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // _popup is still null if fetching it failed, so unhooking and disposal are
                // guarded.
                if (_popup != null)
                {
                    _popup.OnTapBoxAction -= OnTapBox;
                    _popup.Close -= PopupOnClose;
                    _popup.Dispose();
                }
            }
           
            // This is reached after cancellation too, because the empty catch swallows
            // OperationCanceledException.
            CompleteStage(new MysterySubStageResult
            {
                Succeed = _isSuccess
            });
        }

        private async Task SomethingWentWrong()
        {
            var popup = await _screenFactory.SomethingWentWrong();
            // Passes CancellationToken.None rather than the stage token, so this modal is not tied
            // to the stage's cancellation.
            await Parent.Screen.ShowModal(popup, CancellationToken.None, 0.35f);
        }

        private void PopupOnClose(bool b)
        {
            _gameSession.AddToCoins(_totalWin);
        }

        /// <summary>
        /// A null or non-SUCCESSFUL response makes the popup process an error and also shows the
        /// error modal. An exception only makes the popup process an error and logs it.
        /// </summary>
        private async void OnTapBox()
        {
            try
            {
                CollectBonusResponse collectBonus = await _requestFacade.CallAndRepeatWhileFails(CollectMysteryGiftbonus, Parent.Screen, CancellationToken, true);

                if (collectBonus == null || collectBonus.bonusOperationStatus != "SUCCESSFUL")
                {
                    _popup.ProcessError();
                    await SomethingWentWrong();
                }
                else
                {
                    Log.Error("Collection status Mystery gift ... {0}", collectBonus.bonusOperationStatus);
                    _isSuccess = true;
                    _gameSession.UserBonusInfo = null; //remove currentBonus
                    // The win is stored before the animation starts, so a later close credits it.
                    _totalWin = collectBonus.bonusValue;
                    _popup.StartAnimation(_totalWin);
                }
            }
            catch (AppException ex)
            {
                _popup.ProcessError();
                Log.Error("AppException: Collect user Mystery Gift is failed", ex);
            }
            catch (Exception ex)
            {
                _popup.ProcessError();
                Log.Error("Unknown exception: Collect user Mystery Gift is failed", ex);
            }

        }

        private Task<CreateBonusResponse> CreateNewMysteryGiftBonus()
        {
            return _bonusService.CreateMysteryGiftBonusAsync();
        }

        private Task<CollectBonusResponse> CollectMysteryGiftbonus()
        {
            // The id is nonzero here because OnRun shows the popup only when _bonusId is not 0.
            return _bonusService.CollectUserBonusAsync(_bonusId);
        }

    }
}
