/*
 * Handles the lobby's coin purchases and bonuses: buying a coin pack through the payment service,
 * showing the marketing area's in-app message, loading the featured machine sprite, collecting the
 * super bonus and routing users into the gift sub-stage or free spin mode. These methods share the
 * stage's fields, such as _gameSession, _lobbyBonusController and _screenFactory, and pass the
 * stage's CancellationToken to pending popups and loads. Most are async void, so a caller that
 * starts them doesn't wait for them to finish.
 */
using System;
#region using

using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Bonuses;
using BrivaRix.Common.Exceptions;
using BrivaRix.Common.Managers;
using BrivaRix.Common.Managers.SocialSharing;
using BrivaRix.Common.Notifications;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Stages.Lobby.Gift;
using BrivaRix.Common.Stages.Lobby.InApp;
using BrivaRix.Common.Stages.Lobby.SuperBonus;
using BrivaRix.Common.Stages.Plugin;
using BrivaRix.Common.Utils;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Authentication;
using Slots.Common.Authentication.Flow;
using Slots.Common.Events;
using Slots.Common.Exceptions;
using Slots.Common.Helpers;
using Slots.Common.Lobby.Model.InApp;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Payments;
using Slots.Common.Utils;
using Evtero;
using Evtero.Scene;
using Slots.Common.Content;
using BrivaRix.Common.EventStreaming;
using ApplicationException = Slots.Common.Exceptions.ApplicationException;
using BrivaRix.Common.Screens.Plugin;

#endregion

namespace BrivaRix.Common.Stages.Lobby
{
    public partial class LobbyStage : GameStageBase<LobbyStageParams>,
        IListener<MachineDownloadStartEvent>,
        IListener<MachineDownloadProgressEvent>,
        IListener<MachineDownloadFinishEvent>,
        IListener<MachineDownloadShowIconEvent>,
        IListener<MachineDownloadHideIconEvent>,
        IListener<PurchaseRestoredEvent>,
        IListener<CollectMGAPEvent>,
        IListener<CollectSBRRespinEvent>
    {

        /// <summary>
        /// Runs one coin-pack purchase from start to end. Both branches hand the payment result to
        /// PurchaseFinalProcessor, passing true on the success path and false otherwise.
        /// </summary>
        private async void BuyCoins(CoinsCurrencyInfo cost)
        {
            Log.Debug("BuyCoins flow started.");
            Analytics.Instance.BuyCoins();

            PaymentInfo paymentInfo;
            // The global overlay stays up only while Buy is pending; disposing its handle at the
            // end of the using block removes it even if Buy throws.
            using (Static.OverlayManager.ShowGlobalOverlay())
            {
                paymentInfo = await _paymentService.Buy(ProductType.CoinsPack, cost, TransactionSource.AllCoins, PaymentType.InAppProduct, _gameSession.ClientType, _gameSession.SessionInfo.userDbId);
            }

            var purchaseFinalProcessor = new PurchaseFinalProcessor(_screenFactory, _gameSession, _applicationEventsAggregator, _socialService);
            // PlaytomicError is handled like Success here, so the user still sees the success
            // popup and is credited the coins.
            if (paymentInfo.Status == PaymentStatusV2.Success || paymentInfo.Status == PaymentStatusV2.PlaytomicError)
            {
                await purchaseFinalProcessor.ProcessPaymentStatus(_lobbyScreen, paymentInfo, true);
                var screenTask = _screenFactory.PurchaseSuccessfullPopup().WithCancellation(CancellationToken);
                var popup = await screenTask;
                popup.Init(cost.quantityWithDiscount, 0);
                await Screen.ShowModalSafe(popup, CancellationToken);

                Log.Debug("BuyCoins flow ended successfully. Purchased {0} coins", cost.quantityWithDiscount);
                Analytics.Instance.BuyCoinsOk(paymentInfo.ProductCost, (int) Math.Round(cost.cost));
                // The local balance is raised only after the modal popup returns; for example, a
                // pack with quantityWithDiscount 5000 adds 5000 coins at this point.
                _gameSession.AddToCoins((long) cost.quantityWithDiscount);

                // The flag is read after ProcessPaymentStatus has been awaited, so it holds
                // whatever that call set.
                if (purchaseFinalProcessor.GoldenRoomRequested)
                {
                    EnterGoldenRoom(true);
                }

                // A pack whose quantity is zero or less still goes through the popup and analytics
                // above, but raises neither BoughtCoins nor CoinsPurchasedEvent.
                if (cost.quantityWithDiscount > 0)
                {
                    await _applicationEventsAggregator.RaiseEvent(ApplicationEventType.BoughtCoins);
                    _eventAggregator.SendMessage(new CoinsPurchasedEvent(paymentInfo.MGapInfo));
                }
            }
            else
            {
                // A cancellation is reported apart from failures; only the Error status also logs
                // the full payment info through PaymentError.
                if (paymentInfo.Status == PaymentStatusV2.Cancelled)
                {
                    Analytics.Instance.BuyCoinsCanceled();
                }
                else
                {
                    Analytics.Instance.BuyCoinsFailed(paymentInfo.Error);

                    if (paymentInfo.Status == PaymentStatusV2.Error)
                    {
                        Analytics.Instance.PaymentError(paymentInfo.ToString());
                    }
                }
                await purchaseFinalProcessor.ProcessPaymentStatus(_lobbyScreen, paymentInfo, false);
            }
        }

        private async void ShowInAppMessage()
        {
            // Nothing happens without a marketing area and linked message; the user-action event
            // is posted only after ShowInApp has finished.
            if (_marketingArea != null && _marketingArea.LinkedMessage != null)
            {
                await ShowInApp(new InAppMessagePopup(_marketingArea.LinkedMessage, _streamManager));

                EventStream.PostEvent(new BrivaRixEventInfo(BrivaRixEventNames.IN_APP_USER_ACTION).info(_marketingArea.LinkedMessage.messageId.ToString()));
            }
        }

        private async void SetupFeaturedMachine(int gameSubTypeId)
        {
            var game = Static.Game as BrivaRixGame;

            // The HTTP content manager is created on the first call and reused by later calls.
            _featuredMachineContentManager = _featuredMachineContentManager ?? new HttpContentManager(game, _streamManager);
            var spriteUri = _uriResolver.GetFeaturedMachineUri(gameSubTypeId);
            var sprite = new SpriteSceneObject(game, _featuredMachineContentManager, spriteUri);

            try
            {
                // A missing file is swallowed so that the null frame sheet check below treats it
                // as a failed load and logs the URI.
                try
                {
                    await sprite.LoadAsync();
                }
                catch (FileNotFoundException)
                {
                }

                // If the stage was cancelled during loading, the catch below disposes the sprite
                // instead of giving it to the lobby screen.
                CancellationToken.ThrowIfCancellationRequested();

                if (sprite.Sprite.SpriteFrameSheet != null)
                {
                    sprite.UpdateSizeFromFrame();
                    _lobbyScreen.SetFeaturedMachine(sprite);
                }
                else
                {
                    sprite.Dispose();
                    Log.Error("Can't load featured machine {0}", spriteUri);
                }
            }
            catch (NoResponseException)
            {
                // It's just for featured machine, just do nothing
            }
            catch (OperationCanceledException)
            {
                sprite.Dispose();
                return;
            }
        }

        /// <summary>
        /// _collectSuperBonusIsInProcess stays true for the whole collection and is reset on both
        /// exit paths. A successful result credits the coins, reloads the bonus and may offer
        /// sharing; every other result ends in a bonus reload.
        /// </summary>
        private async Task CollectSuperBonus()
        {
            _collectSuperBonusIsInProcess = true;

            var stageResult = await _superBonus.TryCollect<SuperBonusSubStageResult>(this, CancellationToken);

            if (stageResult != null)
            {
                // HandleSubStageException is awaited first. This branch runs only when it returns
                // false and the result carries no exception; any other outcome falls through to
                // the error log and the reload below.
                if (!(await HandleSubStageException(stageResult.Exception)) && stageResult.Exception == null)
                {
                    if (!stageResult.Success)
                    {
                        if (stageResult.ShouldReload)
                        {
                            // ShouldReload picks a bonus reload over the bottom panel's failure
                            // state.
                            _lobbyBonusController.ReloadBonusExplicit();
                        }
                        else
                        {
                            _bottomPanel.BonusCollectingFailed();
                        }
                    }
                    else
                    {
                        _gameSession.AddToCoins(stageResult.BonusAmount);
                        _lobbyBonusController.ReloadBonusExplicit();

                        // The Be Social popup appears only when sharing was requested and TryShare
                        // returned false.
                        if (stageResult.ShareInSocialNetwork && !_socialSharingService.TryShare(new SuperBonusSharing(stageResult.BonusAmount), Screen))
                        {
                            await ShowBeSocialPopup();
                        }
                    }
                    _collectSuperBonusIsInProcess = false;
                    return;
                }

                Log.ErrorException("Super bonus collecting failed.", stageResult.Exception);
            }
            else
            {
                Log.Warn("Super bonus result null.");
            }

            _lobbyBonusController.ReloadBonusExplicit();
            _collectSuperBonusIsInProcess = false;
        }

        private async void ShowGiftStage()
        {
            GiftStageResult result = null;

            // Users who are not logged in skip the gift stage and see the Be Social popup instead.
            // After that popup they still go to free spin mode, unless they chose to connect: the
            // relogin has ended this stage then.
            if (_gameSession.AuthenticationState == AuthenticationState.UserLoggedIn)
            {
                // Logged-in users reach free spin mode only when the gift sub-stage asks for the
                // chooser; an exception that HandleSubStageException handles ends the flow at
                // once.
                result = await ShowSubStage<StageParamsBase, GiftStageResult>(StageFactory.GiftSubStage(),
                    StageParamsBase.Empty);

                if (await HandleSubStageException(result.Exception))
                {
                    return;
                }

                if (!result.OpenFreeSpinChooser)
                {
                    return;
                }
            }
            else if (await ShowBeSocialPopup())
            {
                return;
            }

            GoToFreeSpinMode();
        }

        public async void OnEvent(PurchaseRestoredEvent eventData)
        {
            // A restored purchase triggers a relogin in social network mode. Because the handler
            // is async void, the sender of the event doesn't wait for the relogin.
            await ReloginInSocialNetworkMode();
        }
    }
}
