/*
 * Runs the lobby friends popup as a stage. It first asks for the friends permission, where the
 * social service may show an upsell popup, then builds the popup and wires its events. It starts
 * the leaderboard load, and starts the friends load only when permission was granted, before
 * waiting on the modal. The _permissionGranted flag is shared by this run path and the tab and
 * invite handlers, so a later grant triggers the friends load. Gift handlers send coins or spins
 * with retries, show the sent state for three seconds, then mark the gift as sent earlier. A
 * SocialNetworkException ends the stage with that exception; cancellation or closing ends it with
 * an empty result.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Managers.Gifts;
using BrivaRix.Common.Managers.Leaderboard;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Screens.Popups.Friends;
using BrivaRix.Common.Utils;
using Evtero;
using Slots.Common;
using NLog;
using Slots.Common.Analytics;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Exceptions;
using Slots.Common.Helpers;
using Slots.Common.Lobby.Model.Gifts;

namespace BrivaRix.Common.Stages.Lobby.Friends
{
    public class FriendsSubStage : StageBase<StageParamsBase, StageResultWithException>
    {
        private static Logger Log = LogManager.GetCurrentClassLogger();
        private readonly LeaderboardManager _leaderboardManager;
        private readonly ScreenFactory _screenFactory;
        private readonly ISocialService _socialService;
        private readonly GiftManager _giftManager;
        private readonly RequestFacade _requestFacade;
        private readonly InviteFriendsController _inviteFriendsController;
        /// <summary>
        /// Overwritten by every TryGetAllowPermission call that reaches the social service. The run
        /// path and the handlers read it to decide whether friends still need loading.
        /// </summary>
        private bool _permissionGranted;
        private readonly System.Collections.Generic.List<string> _friendsPermissions = new System.Collections.Generic.List<string> { "user_friends" };
        /// <summary>
        /// Null until OnRun builds it. It is also the parent for the upsell popup and the context
        /// for gift retries.
        /// </summary>
        private FriendsPopup _popup;

        public FriendsSubStage(LeaderboardManager leaderboardManager, ScreenFactory screenFactory, ISocialService socialService, GiftManager giftManager, RequestFacade requestFacade, InviteFriendsController inviteFriendsController)
        {
            _leaderboardManager = leaderboardManager;
            _screenFactory = screenFactory;
            _socialService = socialService;
            _giftManager = giftManager;
            _requestFacade = requestFacade;
            _inviteFriendsController = inviteFriendsController;
        }

        /// <summary>
        /// Null before OnRun has created the popup.
        /// </summary>
        public override IViewContext Screen
        {
            get
            {
                return _popup;
            }
        }

        /// <summary>
        /// Passed to RequestPermsWithPopupPreCheck as the pre-check. It shows the join popup
        /// modally over the friends popup if one exists, otherwise over the parent's screen. It
        /// reports shown and granted events to analytics and returns the modal's result.
        /// </summary>
        protected virtual async Task<bool> JoinFriendsPopup()
        {
            var popup = await _screenFactory.GetSimplePopup<JoinYourFriendsPopup>();
            Analytics.Instance.FbFriendsUpsellShown("Friends window");
            EventStream.PostEvent(new FacebookEvent(FacebookEvents.FriendsUpsellShown).info("Friends window"));
            var parent = _popup != null ? _popup as IViewContext : Parent.Screen;

            bool result = await parent.ShowModal(popup);
            if (result)
            {
                Analytics.Instance.FbFriendsUpsellGranted();
                EventStream.PostEvent(new FacebookEvent(FacebookEvents.FriendsUpsellGranted));
            }

            return result;
        }

        protected async Task<bool> TryGetAllowPermission()
        {
            // Without a social service this returns false and leaves _permissionGranted as it was.
            if (_socialService == null)
            {
                return false;
            }

            // Stored so that later tab and invite clicks know whether friends are already loaded.
            _permissionGranted = await _socialService.RequestPermsWithPopupPreCheck(JoinFriendsPopup, _friendsPermissions);

            return _permissionGranted;
        }

        protected override async void OnRun()
        {
            try
            {
                using (Static.OverlayManager.ShowGlobalOverlay())
                {
                    await TryGetAllowPermission();
                    // WithCancellation lets stage cancellation abandon the wait for popup
                    // creation.
                    FriendsPopup tempPopUp = await _screenFactory.FriendsPopup().WithCancellation(CancellationToken);

                    _popup = tempPopUp;
                    var popup = tempPopUp;
                    // The popup is disposed once the modal returns or throws.
                    using (popup)
                    {
                        _popup.SendFreeCoins += OnSendFreeCoins;
                        _popup.SendFreeSpins += OnSendFreeSpins;
                        _popup.InviteFriendsClicked += OnInviteFriendsClicked;
                        _popup.FriendsTabClicked += OnFriendsTabClicked;
                        _popup.LeaderboardTabClicked += OnLeaderboardTabClicked;

                        // LoadLeaderboard and LoadFriends are async void, so they start without
                        // being awaited and fill the popup while the modal is already showing.
                        LoadLeaderboard();

                        if (_permissionGranted)
                        {
                            LoadFriends();
                        }
                        else
                        {
                            // Without permission the popup opens on the leaderboard tab.
                            _popup.ToggleLeaderboardTab();
                        }
                        await Parent.Screen.ShowModal(_popup, CancellationToken);
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (SocialNetworkException ex)
            {
                // The return skips the normal completion below, so the stage completes only once.
                CompleteStageWithException(ex);
                return;
            }

            // Reached after cancellation or normal close.
            CompleteStage(new StageResultWithException());
        }

        private async void OnInviteFriendsClicked()
        {
            try
            {
                using (Static.OverlayManager.ShowGlobalOverlay())
                {
                    // The flag is captured before the request because TryGetAllowPermission
                    // overwrites it. For example, false before and true after means invite and
                    // then load friends; true before means friends were already loaded.
                    var needLoadFriends = _permissionGranted;

                    var permissionGranted = await TryGetAllowPermission();
                    if (permissionGranted)
                    {
                        // The invite runs only after permission is granted.
                        await _inviteFriendsController.Invite(_popup);

                        if (!needLoadFriends)
                        {
                            LoadFriends();
                        }
                    }
                }
            }
            catch (SocialNetworkException ex)
            {
                CompleteStageWithException(ex);
            }
        }

        private async void OnFriendsTabClicked()
        {
            try
            {
                // Permission was granted earlier, so friends are already loaded and only the tab
                // changes.
                if (_permissionGranted)
                {
                    _popup.ToggleFriendsTab();

                    return;
                }

                // If permission is refused, the current tab stays selected.
                if (await TryGetAllowPermission())
                {
                    LoadFriends();
                    _popup.ToggleFriendsTab();
                }
            }
            catch (SocialNetworkException ex)
            {
                CompleteStageWithException(ex);
            }
        }

        private void OnLeaderboardTabClicked()
        {
            _popup.ToggleLeaderboardTab();
        }

        private async void OnSendFreeSpins(ScoreboardEntryData entry)
        {
            // Wrapped in a delegate so CallAndRepeatWhileFails can invoke it again on each retry,
            // using the popup as its view context.
            Func<Task<Unit>> action = delegate
            {
                return _giftManager.SendGiftAsync(CouponType.FreeSpins, entry.Id);
            };

            try
            {
                using (Static.OverlayManager.ShowGlobalOverlay())
                {
                    await _requestFacade.CallAndRepeatWhileFails(action, _popup, CancellationToken);
                    entry.GiftStatus = ScoreboardEntryData.GiftState.SentSpins;
                    _popup.InvalidateFriends();
                }

                // The wait uses CancellationToken.None, so it always lasts 3000 ms. The check
                // afterwards skips the second status update if the stage was cancelled during that
                // time.
                await GameTimer.Wait(3000, CancellationToken.None);
                CancellationToken.ThrowIfCancellationRequested();

                entry.GiftStatus = ScoreboardEntryData.GiftState.SentGiftEarlier;
                _popup.InvalidateFriends();
            }
            catch (OperationCanceledException)
            {
            }
            catch (AppException ex)
            {
                // After a failure the entry keeps its previous gift status.
                Log.ErrorException("PopupOnSendFreeSpins FAILED", ex);
            }
        }

        /// <summary>
        /// Same flow as OnSendFreeSpins, except the coupon is Coins and the temporary status is
        /// SentCoins.
        /// </summary>
        private async void OnSendFreeCoins(ScoreboardEntryData entry)
        {
            Func<Task<Unit>> action = delegate
            {
                return _giftManager.SendGiftAsync(CouponType.Coins, entry.Id);
            };

            try
            {
                using (Static.OverlayManager.ShowGlobalOverlay())
                {
                    await _requestFacade.CallAndRepeatWhileFails(action, _popup, CancellationToken);
                    entry.GiftStatus = ScoreboardEntryData.GiftState.SentCoins;
                    _popup.InvalidateFriends();
                }

                await GameTimer.Wait(3000, CancellationToken.None);
                CancellationToken.ThrowIfCancellationRequested();

                entry.GiftStatus = ScoreboardEntryData.GiftState.SentGiftEarlier;
                _popup.InvalidateFriends();
            }
            catch (OperationCanceledException)
            {
            }
            catch (AppException ex)
            {
                Log.ErrorException("PopupOnSendFreeCoins FAILED", ex);
            }
        }

        private async void LoadLeaderboard()
        {
            // Whatever happens, leaderBoard is handed to the popup. On cancellation or an
            // AppException it stays null.
            _popup.SetWaitingCircle(false);

            ScoreboardEntryData[] leaderBoard = null;

            try
            {
                CancellationToken.ThrowIfCancellationRequested();
                leaderBoard = await _leaderboardManager.GetLeaderboardAsync();
                CancellationToken.ThrowIfCancellationRequested();
            }
            catch (OperationCanceledException)
            {
            }
            catch (AppException ex)
            {
                Log.ErrorException("Loading leaderboard failed", ex);
            }

            // _popup is checked here because this runs after an await.
            if (_popup != null)
            {
                _popup.FillLeaderboardAsync(leaderBoard);
            }
        }

        private async void LoadFriends()
        {
            // Friends are reloaded for gifting before their gift statuses are fetched.
            _popup.SetWaitingCircle(true);
            ScoreboardEntryData[] friends = null;

            try
            {
                CancellationToken.ThrowIfCancellationRequested();

                await _giftManager.ReloadFriendsForGift();

                SocialNetworkFriendWithGiftStatus[] rawFriends = await _giftManager.GetFriendsWithGiftStatusesAsync();
                CancellationToken.ThrowIfCancellationRequested();

                // Friends are sorted by level, highest first, and Place is the 1-based position
                // after sorting. For example, levels 30, 12 and 7 get places 1, 2 and 3. Equal
                // levels keep their source order because OrderByDescending is stable.
                friends = rawFriends
                    .OrderByDescending(t => t.Level)
                    .Select((t, i) =>
                    {
                        // The avatar URI is built on demand from whatever size the view requests.
                        // A friend who has already received a gift starts as SentGiftEarlier.
                        var entry = new ScoreboardEntryData(size => _socialService.GetUserAvatarUri(t.Friend.Id, size.Width, size.Height))
                        {
                            Name = t.Friend.Name,
                            Level = t.Level,
                            Place = i + 1,
                            Id = t.Friend.Id,
                            GiftStatus = t.HasReceivedGift ? ScoreboardEntryData.GiftState.SentGiftEarlier : ScoreboardEntryData.GiftState.None
                        };

                        return entry;
                    })
                    .ToArray();

                CancellationToken.ThrowIfCancellationRequested();
            }
            catch (OperationCanceledException)
            {
            }
            catch (AppException ex)
            {
                Log.ErrorException("Loading friends failed", ex);
            }

            // On failure or cancellation, friends is null and is still passed to FillFriendsAsync.
            if (_popup != null)
            {
                _popup.FillFriendsAsync(friends);
            }
        }

        /// <summary>
        /// Called by OnRun and by the permission-requesting handlers when a SocialNetworkException
        /// reaches them.
        /// </summary>
        protected void CompleteStageWithException(Exception ex)
        {
            CompleteStage(new StageResultWithException { Exception = ex });
        }
    }
}
