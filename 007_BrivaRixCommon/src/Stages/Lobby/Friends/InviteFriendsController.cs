/*
 * Shows a friend-picker popup listing the friends the social service reports as invitable, sends
 * app invites to the friends the user selects, and records analytics when the list is shown and
 * when invites are sent. Ids invited during the session are kept in a list that is passed back to
 * the service on every later fetch. That list is emptied whenever an authentication state change
 * event is handled.
 */
#region using

using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

using Slots.Common.Analytics;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Network;

using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Screens.Popups.Friends;

using Slots.Common;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Events;

#endregion

namespace BrivaRix.Common.Stages.Lobby.Friends
{
    public class InviteFriendsController : IListener<AuthenticationStateChangedEvent>
    {
        #region fields

        private readonly ScreenFactory _screenFactory;
        private readonly ISocialService _socialService;
        private readonly RequestFacade _requestFacade;
        #endregion

        #region inits

        /// <summary>
        /// Ids invited so far. The list is passed to GetInvitableFriends on each fetch and is
        /// extended by a union after each invite, so an id is stored only once.
        /// </summary>
        private List<string> сachedInvitedFriends = new List<string>();

        public InviteFriendsController(ScreenFactory screenFactory, ISocialService socialService, RequestFacade requestFacade)
        {
            _screenFactory = screenFactory;
            _socialService = socialService;
            _requestFacade = requestFacade;
        }

        #endregion

        #region InviteFriendsController

        /// <summary>
        /// Steps run in order: create the popup, fetch friends at the popup's image size, then show
        /// either the all-in-game popup or the picker. Social-network errors and cancellations are
        /// caught, so the task does not fault for those two exception types.
        /// </summary>
        public async Task Invite(IViewContext viewContext)
        {
            SafeCallResult<SocialNetworkFriend[]> result;

            try
            {
                // Declared outside the inner try so that the finally block can dispose it even
                // when the fetch or the modal throws.
                FriendsPickerPopup popup = null;

                try
                {
                    popup = await _screenFactory.FriendsPickerPopup();

                    result = await _requestFacade.SafeCall(() => _socialService.GetInvitableFriends(popup.ImageSize.Width, popup.ImageSize.Height, сachedInvitedFriends), viewContext);
                    // If the safe call fails, nothing is shown and the popup is only disposed.
                    if (result.Success)
                    {
                        SocialNetworkFriend[] friends = result.Result;

                        // An empty array means no one is left to invite, so the generic popup is
                        // shown instead of the picker.
                        if (!friends.Any())
                        {
                            GenericPopup genericPopup = await _screenFactory.AllFriendsAreInGamePopup();
                            await viewContext.ShowModal(genericPopup);
                        }
                        else
                        {
                            Analytics.Instance.FbInviteFriendsShown(friends.Length);

                            EventStream.PostEvent(new FacebookEvent(FacebookEvents.FacebookInviteFriendsShown).info(friends.Length.ToString()));

                            popup.SetFriends(friends, "INVITE", "INVITE YOUR FRIENDS", false);

                            var popupResult = await viewContext.ShowModal(popup);

                            if (popupResult.DialogResult == FriendsPickerResult.Selected)
                            {
                                // Only the first 50 selected ids are sent. For example, 70
                                // selected friends yield 50 invites, and the analytics calls also
                                // report 50.
                                var ids = popupResult.SelectedFriends.Select(x => x.Id).Take(50).ToArray();
                                await _socialService.InviteToApp("Invite your friends to ValvoRix", false, ids);

                                Analytics.Instance.FbInviteFriendsInvited(ids.Length);

                                EventStream.PostEvent(new FacebookEvent(FacebookEvents.FacebookInviteFriendsInvited).info(ids.Length.ToString()));

                                // Union drops duplicates, so inviting an id that is already cached
                                // leaves the list's size unchanged.
                                сachedInvitedFriends = сachedInvitedFriends.Union(ids).ToList();
                            }
                        }
                    }
                }
                finally 
                {
                    if (popup != null)
                        popup.Dispose();
                }
            }
            catch (SocialNetworkException) {}
            catch (OperationCanceledException) {}
        }
        #endregion

        #region listener

        /// <summary>
        /// Clears every cached id on any authentication state change, so the next
        /// GetInvitableFriends call receives an empty list.
        /// </summary>
        void IListener<AuthenticationStateChangedEvent>.Handle(AuthenticationStateChangedEvent message)
        {
            сachedInvitedFriends.Clear();
        }     

        #endregion
    }
}
