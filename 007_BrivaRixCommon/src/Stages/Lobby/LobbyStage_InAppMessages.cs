/*
 * Runs the lobby's in-app message popups, deeplink coupon collection, the daily bonus sub-stage
 * and the friends sub-stage. In-app messages are filtered first, then each one becomes a popup
 * that is loaded, shown modally and disposed in turn, with the stage's cancellation token able to
 * stop the sequence. A coupon token is checked against a pattern and collected through the request
 * facade; a positive result shows a bonus popup and then either credits coins or enters free-spin
 * mode. The daily bonus result credits coins and may lead to social sharing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Managers.Gifts;
using BrivaRix.Common.Managers.SocialSharing;
using BrivaRix.Common.Screens.Lobby;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Stages.Lobby.DailyBonus;
using BrivaRix.Common.Stages.Lobby.InApp;
using BrivaRix.Common.Stages.Plugin;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Events;
using Slots.Common.Exceptions;
using Slots.Common.Helpers;
using Slots.Common.Lobby.Model.Gifts;
using Slots.Common.Lobby.Model.InApp;
using Slots.Common.Navigation;
using Slots.Common.Network;

namespace BrivaRix.Common.Stages.Lobby
{
    public partial class LobbyStage : GameStageBase<LobbyStageParams>, IListener<MachineDownloadStartEvent>, IListener<MachineDownloadProgressEvent>, IListener<MachineDownloadFinishEvent>, IListener<MachineDownloadShowIconEvent>, IListener<MachineDownloadHideIconEvent>, IListener<PurchaseRestoredEvent>, IListener<CollectMGAPEvent>, IListener<CollectSBRRespinEvent>
    {
        private async void ShowFriends()
        {
            // The sub-stage reports failure through the result's Exception rather than by
            // throwing, so it is passed to HandleSubStageException afterwards.
            StageResultWithException result = await this.ShowSubStage<StageParamsBase, StageResultWithException>(this.StageFactory.FriendsSubStage(), StageParamsBase.Empty);
            await this.HandleSubStageException<Exception>(result.Exception);
        }

        /// <summary>
        /// Drops an AcceptGooglePlus message when the user is not logged in or has already granted
        /// the "email" permission; every other message passes unchanged, in its original order.
        /// </summary>
        private async Task<IEnumerable<MessageItem>> PreCheckInApps(IEnumerable<MessageItem> messages)
        {
            List<MessageItem> result = new List<MessageItem>();
            foreach (MessageItem msg in messages)
            {
                if (msg.Action == MessageItem.MessageAction.AcceptGooglePlus)
                {
                    if (!this._socialService.IsLogged())
                        continue;
                    if (await this._socialService.IsPermissionsGranted(new List<string>()
                    {
                        "email"
                    }))
                        continue;
                }
                result.Add(msg);
            }
            return result;
        }

        private async Task ShowInAppMessages(IEnumerable<MessageItem> messages)
        {
            // Nothing is shown when the parameters carry a null or empty in-app list.
            if (this.Parameters.InAppMessages != null && this.Parameters.InAppMessages.Count != 0)
            {
                try
                {
                    messages = await this.PreCheckInApps(messages);
                    // ToArray creates every popup once, before any of them is shown.
                    InAppMessagePopup[] inAppMessagePopupArray = messages.Select<MessageItem, InAppMessagePopup>(this.CreateInAppMessagePopup).ToArray<InAppMessagePopup>();
                    for (int index = 0; index < inAppMessagePopupArray.Length; ++index)
                    {
                        InAppMessagePopup inApp = inAppMessagePopupArray[index];
                        // These events are posted before ShowInApp runs, so they are sent even
                        // when that call returns without displaying the popup.
                        if (inApp.Message != null && inApp.Message.Action == MessageItem.MessageAction.AcceptGooglePlus)
                        {
                            Analytics.Instance.FbEmailUpsellShown();
                            EventStream.PostEvent(new FacebookEvent(FacebookEvents.UpsellShow));
                        }
                        // Awaiting here shows popups one at a time; a cancellation escapes to the
                        // catch below and silently skips the rest.
                        await this.ShowInApp(inApp);
                    }
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        private async void CollectCoupon(string couponToken)
        {
            // The match is unanchored, so any token containing four digit runs joined by
            // underscores, such as "12_3_45_6", passes; other tokens are ignored without feedback.
            Regex regexGiftToken = new Regex("\\d+_\\d+_\\d+_\\d+");
            if (!regexGiftToken.Match(couponToken).Success)
                return;
            Coupon coupon = new Coupon()
            {
                couponToken = couponToken
            };
            GiftCollectionResult result = null;
            try
            {
                SafeCallResult<GiftCollectionResult> callResult = await this._requestFacade.SafeCall<GiftCollectionResult>(() => this._giftManager.CollectGiftAsync(coupon), this._stageManager.CurrentStage.Screen);
                // An unsuccessful safe call ends the method without any popup.
                if (!callResult.Success)
                    return;
                result = callResult.Result;
            }
            catch (Exception ex)
            {
                // After a thrown failure, result stays null, so the checks below show nothing.
                LobbyStage.Log.WarnException(string.Format("Collecting coupon with token = {0} FAILED", coupon.couponToken), ex);
            }
            // The decimal amount is truncated by the long casts, so 2.9 credits 2.
            if (result != null && result.ResultType == GiftCollectionResultType.Success && result.Amount > 0m)
            {
                GenericPopup popup = await this._screenFactory.DeeplinkBonusPopup((long)result.Amount, result.CouponType);
                await this._stageManager.CurrentStage.Screen.ShowModal<bool>(popup, new CancellationToken(), 0.35f);
                // Rewards are applied only after the modal closes; any coupon type other than
                // Coins switches to free-spin mode.
                if (result.CouponType == CouponType.Coins)
                    this._gameSession.AddToCoins((long)result.Amount);
                else
                    this.GoToFreeSpinMode();
            }
        }

        private async Task ShowInApp(InAppMessagePopup popup)
        {
            // Silent messages return before loading, disposal or HandleInAppShow.
            if (popup.Message.Type == MessageItem.MessageType.Silent)
                return;
            this.CancellationToken.ThrowIfCancellationRequested();
            MessageItem iaMessage = popup.Message;
            try
            {
                // A failed load returns from inside the try, so the finally block disposes the
                // popup but HandleInAppShow is skipped.
                if (!await popup.LoadAsync(this.CancellationToken).WithCancellation<bool>(this.CancellationToken))
                    return;
                ILobbyScreen screen = this._lobbyScreen;
                if (screen == null)
                    return;
                // The modal finishes when the popup raises Close; a true result hands the message
                // to the handler.
                if (await screen.ShowModal<bool>((ISceneObjectHolder)popup, TaskHelpers.FromEvent<bool>(a => popup.Close += a, a => popup.Close -= a, this.CancellationToken), null, 0.35f, Evtero.Mode.Asynchronous))
                    this._inAppMessageHandler.HandleMessage(iaMessage);
            }
            catch (NoResponseException)
            {
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                popup.Dispose();
            }
            // Reached after the modal closes or after a NoResponseException or cancellation is
            // swallowed.
            this._inAppManager.HandleInAppShow(iaMessage);
        }

        public async Task ProcessDailyBonus()
        {
            if (this.Parameters.DailyBonus != null)
            {
                DailyBonusSubStageResult bonusResult = await this.ShowSubStage<DailyBonusStageParams, DailyBonusSubStageResult>(this.StageFactory.DailyBonusSubStage(), new DailyBonusStageParams(this.Parameters.DailyBonus, this.Parameters.UserInfo.userInfo));
                // Coins are credited only when HandleSubStageException returns false and the
                // result carries no exception.
                if (!await this.HandleSubStageException<Exception>(bonusResult.Exception) && bonusResult.Exception == null)
                {
                    this._gameSession.AddToCoins(bonusResult.BonusAmount);
                    if (bonusResult.ShareInSocialNetwork)
                    {
                        // When sharing cannot start, the be-social popup is shown instead.
                        if (!this._socialSharingService.TryShare(new DailyBonusSharing(bonusResult.BonusAmount), this.Screen))
                            await this.ShowBeSocialPopup();
                    }
                }
            }
        }
    }
}
