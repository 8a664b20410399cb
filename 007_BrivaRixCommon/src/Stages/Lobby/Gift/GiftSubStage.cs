using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BrivaRix.Common.Managers.Gifts;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups.Gift;
using BrivaRix.Common.Stages.Lobby.Friends;
using NLog;
using Slots.Common;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Exceptions;
using Slots.Common.Helpers;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.Gifts;
using Slots.Common.Network;

namespace BrivaRix.Common.Stages.Lobby.Gift
{
    /// <summary>
    /// The gifts popup over the lobby: the gifts friends sent and the compensation bonuses to
    /// collect, gifts to give back, and gifts and invites to send. The result asks the lobby for
    /// the free spins chooser when free spins were collected, and carries a social network error
    /// that ended the stage.
    /// </summary>
    public class GiftSubStage : StageBase<StageParamsBase, GiftStageResult>
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private static readonly List<string> FriendsPermissions = new List<string> { "user_friends" };

        private readonly ISocialService _socialService;
        private readonly ScreenFactory _screenFactory;
        private readonly GameSession _gameSession;
        private readonly GiftManager _giftManager;
        private readonly SendGiftController _sendGiftController;
        private readonly InviteFriendsController _inviteFriendsController;
        private readonly RequestFacade _requestFacade;
        private readonly TotalRewardController _totalRewardController;

        private GiftPopup _popup;
        private bool _freeSpinsCollected;

        public GiftSubStage(ISocialService socialService, ScreenFactory screenFactory, GameSession gameSession, GiftManager giftManager,
            SendGiftController sendGiftController, InviteFriendsController inviteFriendsController, RequestFacade requestFacade,
            TotalRewardController totalRewardController, BonusService bonusService)
        {
            _socialService = socialService;
            _screenFactory = screenFactory;
            _gameSession = gameSession;
            _giftManager = giftManager;
            _sendGiftController = sendGiftController;
            _inviteFriendsController = inviteFriendsController;
            _requestFacade = requestFacade;
            _totalRewardController = totalRewardController;
        }

        public override IViewContext Screen
        {
            get { return _popup; }
        }

        protected override async void OnRun()
        {
            try
            {
                using (Static.OverlayManager.ShowGlobalOverlay(""))
                {
                    _popup = await _screenFactory.GiftPopup().WithCancellation(CancellationToken);
                }

                _popup.CollectClicked += OnCollectClicked;
                _popup.InviteFriendsClicked += OnInviteFriendsClicked;
                _popup.JoinFriendsClicked += OnJoinFriendsClicked;
                _popup.SendGiftClicked += OnSendGiftClicked;
                _popup.SendTabClicked += OnSendTabClicked;
                _popup.CollectTabClicked += OnCollectTabClicked;

                _popup.SetTrsMultiplier(_totalRewardController.CurrentStatus,
                    _totalRewardController.IsEnabled ? _totalRewardController.CurrentStatus.ToString() : null);
                _popup.ToggleCollectTab();
                _popup.UpdateGifts(LoadGiftsAsync());

                await Parent.Screen.ShowModal(_popup, CancellationToken);
                CompleteStage(new GiftStageResult(_freeSpinsCollected));
            }
            catch (OperationCanceledException)
            {
                CompleteStage(new GiftStageResult(false));
            }
            catch (SocialNetworkException ex)
            {
                CompleteStage(new GiftStageResult(false, ex));
            }
        }

        protected override void OnUnload()
        {
            if (_popup != null)
            {
                _popup.CollectClicked -= OnCollectClicked;
                _popup.InviteFriendsClicked -= OnInviteFriendsClicked;
                _popup.JoinFriendsClicked -= OnJoinFriendsClicked;
                _popup.SendGiftClicked -= OnSendGiftClicked;
                _popup.SendTabClicked -= OnSendTabClicked;
                _popup.CollectTabClicked -= OnCollectTabClicked;
            }
            // A stage unloaded before its popup closed still hands the lobby a result.
            CompleteStage(new GiftStageResult(false));
        }

        /// <summary>
        /// The friends' gifts, then the compensation bonuses; null when either cannot be loaded,
        /// which the popup shows as an error.
        /// </summary>
        private async Task<List<GiftData>> LoadGiftsAsync()
        {
            try
            {
                var coupons = await _giftManager.GetGiftsAsync();
                var compensations = await _giftManager.GetCompensationAsync();

                var gifts = coupons.Select(coupon => new GiftData(size => _socialService.GetUserAvatarUri(coupon.senderSnId, size.Width, size.Height), _gameSession)
                {
                    RawCoupon = coupon,
                    Name = coupon.senderFirstName,
                    SenderId = coupon.senderSnId,
                    CouponType = (CouponType)coupon.giftTypeId,
                    State = coupon.isGiftBackAllowed != 0 ? GiftState.CanCollectAndGiftBack : GiftState.CanCollect
                }).ToList();

                gifts.AddRange(compensations.Select(bonus => new GiftData(size => null, _gameSession)
                {
                    // Compensations have no coupon; a negative id keeps them apart from the
                    // coupons and from each other.
                    RawCoupon = new Coupon { couponId = -bonus.bonusId },
                    Name = "Compensation",
                    CouponType = CouponType.Coins,
                    BonusServiceManaged = true,
                    BonusValue = bonus.bonusValue,
                    BonusID = bonus.bonusId,
                    State = GiftState.CanCollect
                }));
                return gifts;
            }
            catch (AppException ex)
            {
                Log.ErrorException("Loading gifts failed", ex);
                return null;
            }
        }

        /// <summary>
        /// Coins go to the balance with the coins animation; free spins ask for the chooser once
        /// the popup closes. A gift the server refuses leaves the list all the same.
        /// </summary>
        private async void OnCollectClicked(GiftData gift, GiftItem.GiftCollectState state)
        {
            try
            {
                if (state != GiftItem.GiftCollectState.GiftBack)
                {
                    SafeCallResult<GiftCollectionResult> call;
                    using (Static.OverlayManager.ShowGlobalOverlay(""))
                    {
                        call = await _requestFacade.SafeCall(() => gift.BonusServiceManaged
                                ? _giftManager.CollectCompensationAsync(gift.BonusID)
                                : _giftManager.CollectGiftAsync(gift.RawCoupon),
                            _popup, CancellationToken);
                    }
                    if (!call.Success)
                    {
                        return;
                    }

                    var result = call.Result;
                    if (result.ResultType == GiftCollectionResultType.Success)
                    {
                        if (gift.BonusServiceManaged || result.CouponType == CouponType.Coins)
                        {
                            _popup.PlayCoinsAnimation(gift);
                            _gameSession.AddToCoins((long)result.Amount);
                        }
                        else
                        {
                            _freeSpinsCollected = true;
                        }
                    }
                    _popup.RemoveItem(gift);
                }

                if (state != GiftItem.GiftCollectState.Collect)
                {
                    await _requestFacade.CallAndRepeatWhileFails(() => _giftManager.SendGiftAsync(gift.CouponType, gift.SenderId), _popup, CancellationToken);
                    _popup.RegisterSentCouponTo(gift.SenderId);
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (SocialNetworkException ex)
            {
                CompleteStage(new GiftStageResult(_freeSpinsCollected, ex));
            }
            catch (AppException ex)
            {
                Log.ErrorException("Collecting gift failed", ex);
            }
        }

        private async void OnSendTabClicked()
        {
            try
            {
                _popup.ToggleSendTab();
                _popup.SetSendTabView(await _socialService.IsPermissionsGranted(FriendsPermissions));
            }
            catch (SocialNetworkException ex)
            {
                CompleteStage(new GiftStageResult(_freeSpinsCollected, ex));
            }
        }

        private void OnCollectTabClicked()
        {
            _popup.ToggleCollectTab();
        }

        private async void OnJoinFriendsClicked()
        {
            try
            {
                await _socialService.RequestNewPermissions(FriendsPermissions);
                _popup.SetSendTabView(await _socialService.IsPermissionsGranted(FriendsPermissions));
            }
            catch (SocialNetworkException ex)
            {
                CompleteStage(new GiftStageResult(_freeSpinsCollected, ex));
            }
        }

        private async void OnSendGiftClicked(CouponType couponType)
        {
            try
            {
                await _sendGiftController.SendGiftWithDialog(couponType, _popup);
            }
            catch (SocialNetworkException ex)
            {
                CompleteStage(new GiftStageResult(_freeSpinsCollected, ex));
            }
            catch (AppException ex)
            {
                Log.ErrorException("Sending gift failed", ex);
            }
        }

        private async void OnInviteFriendsClicked()
        {
            try
            {
                await _inviteFriendsController.Invite(_popup);
            }
            catch (SocialNetworkException ex)
            {
                CompleteStage(new GiftStageResult(_freeSpinsCollected, ex));
            }
        }
    }
}
