using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.Authentication.SocialNetwork
{
    /// <summary>
    /// The player's social network: login, profile, friends, invites, permissions and wall posts.
    /// Its failures come as SocialNetworkException and its kinds.
    /// </summary>
    public interface ISocialService
    {
        bool IsLogged();

        /// <summary>
        /// Whether the game offers the player to share on their wall.
        /// </summary>
        bool IsSharingEnabled();

        /// <summary>
        /// Opens the login kept from the last run, without any UI; false when there is none.
        /// </summary>
        Task<bool> RestoreLogin();

        /// <summary>
        /// Opens the kept login, or else asks the player to log in.
        /// </summary>
        Task Login();

        Task Logout();

        Task<SocialNetworkUserInfo> GetMe();

        Task<SocialNetworkFriend[]> GetFriends();

        /// <summary>
        /// Friends who don't play yet, less those already invited, with pictures of the given size.
        /// </summary>
        Task<SocialNetworkFriend[]> GetInvitableFriends(int width, int height, List<string> invitedFriends);

        /// <summary>
        /// Sends the game's request to the friends; with the selector the player picks among them.
        /// </summary>
        Task InviteToApp(string message, bool showSelector, IList<string> friendIds);

        /// <summary>
        /// The permissions of the list the player has not granted.
        /// </summary>
        Task<List<string>> CheckPermissions(List<string> permissions);

        Task<bool> IsPermissionsGranted(List<string> permissions);

        Task RequestNewPermissions(List<string> permissions);

        /// <summary>
        /// Asks the player's leave to post first, when the game has none.
        /// </summary>
        Task PostToWall(PostToWallParams parameters);

        void LogFBEvent(string eventName);

        string GetUserAvatarUri(string userSnId, int width, int height);
    }
}
