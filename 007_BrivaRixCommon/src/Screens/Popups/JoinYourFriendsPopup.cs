/*
 * Popup built from the join-your-friends scene, with all behaviour inherited from
 * UniversalSimplePopup.
 */
using Evtero.Content;

namespace BrivaRix.Common.Screens.Popups
{
    public class JoinYourFriendsPopup : UniversalSimplePopup
    {
        public JoinYourFriendsPopup(IContentManager sharedContentManager) : base(sharedContentManager, "sceneJoinYourFriends.object")
        {}
    }
}
