/*
 * Runs the send-gift flow under a global overlay. It checks the user_friends permission and, if it
 * is missing, asks for it through a join-friends popup. It then reloads friends from the gift
 * manager and drops those who already received a gift. If none remain, it shows an all-sent popup;
 * otherwise it shows a friend picker and sends the coupon type to the selected friend ids. An
 * OperationCanceledException ends the flow silently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Screens.Popups.Friends;
using BrivaRix.Common.Utils;
using Evtero;
using BrivaRix.Common.Managers.Gifts;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Lobby.Model.Gifts;

namespace BrivaRix.Common.Stages.Lobby.Gift
{
    public class SendGiftController
    {
        /// <summary>
        /// Shows the join-friends upsell. The shown analytics fire before the modal opens, and the
        /// granted events fire only when the modal returns true. That value is returned to the
        /// permission request helper.
        /// </summary>
        private async Task<bool> JoinFriendsPopup(IViewContext viewContext)
        {
            var popup = await _screenFactory.GetSimplePopup<JoinYourFriendsPopup>();
            var joinFriends = popup;

            Analytics.Instance.FbFriendsUpsellShown("Gift pick window");
            EventStream.PostEvent(new FacebookEvent(FacebookEvents.PickWindow).info("Gift pick window"));
            var result = await viewContext.ShowModal(joinFriends);

            if (result)
            {
                Analytics.Instance.FbFriendsUpsellGranted();
                EventStream.PostEvent(new FacebookEvent(FacebookEvents.PickWindowUpsellGranted));
            }

            return result;
        }

        private readonly GiftManager _giftManager;
        private readonly ScreenFactory _screenFactory;
        private readonly ISocialService _socialService;

        public SendGiftController(GiftManager giftManager, ISocialService socialService, ScreenFactory screenFactory)
        {
            _giftManager = giftManager;
            _screenFactory = screenFactory;
            _socialService = socialService;
        }

        public async Task SendGiftWithDialog(CouponType couponType, IViewContext viewContext)
        {
            try
            {
                // The overlay stays up for the whole flow, including the modals, and is removed
                // when this block exits, also on early return or exception.
                using (Static.OverlayManager.ShowGlobalOverlay(""))
                {
                    var permissions = new List<string> {"user_friends"};
                    var isSocialPermissionsGrantedResult = await _socialService.IsPermissionsGranted(permissions);

                    // The popup-driven request runs only when the permission is not already
                    // granted; if it also yields false, the flow ends before any friends are
                    // loaded.
                    if (isSocialPermissionsGrantedResult == false
                        && await SocialServiceHelper.RequestPermsWithPopup(_socialService, () => JoinFriendsPopup(viewContext), permissions) == false)
                    {
                        return;
                    }

                    // Awaited in order: the reload finishes before the status query starts.
                    await _giftManager.ReloadFriendsForGift();

                    var result = await _giftManager.GetFriendsWithGiftStatusesAsync();

                    // This is a lazy query that is enumerated twice below, by Any and by ToArray,
                    // so the filter runs again each time.
                    var friends = result
                        .Where(x => !x.HasReceivedGift)
                        .Select(x => x.Friend);

                    if (!friends.Any())
                    {
                        var popup = await _screenFactory.GiftsAreSentToAllFriendsPopup();

                        await viewContext.ShowModal(popup);
                    }
                    else
                    {
                        var popup = await _screenFactory.FriendsPickerPopup();

                        // The picker is disposed when this block exits, after its modal result has
                        // been read.
                        using (popup)
                        {
                            popup.SetFriends(
                                friends.ToArray(),
                                "Send",
                                "SEND GIFTS TO FRIENDS");

                            FriendsPickerPopupResult result1 = await viewContext.ShowModal(popup);

                            // Only a Selected result with at least one friend sends gifts; any
                            // other dialog result, or an empty selection, sends nothing.
                            if (result1.DialogResult == FriendsPickerResult.Selected)
                            {
                                var friendIds = result1.SelectedFriends.Select(f => f.Id).ToArray();
                                if (friendIds.Any())
                                {
                                    await _giftManager.SendGiftAsync(couponType, friendIds);
                                }
                            }
                        }
                    }
                }//global overlay
            }
            catch(OperationCanceledException) {}
        }
    }
}
