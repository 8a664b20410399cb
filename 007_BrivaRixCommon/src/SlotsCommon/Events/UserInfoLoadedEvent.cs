using Slots.Common.Lobby.Model.UserInfo;

namespace Slots.Common.Events
{
    /// <summary>
    /// Sent each time the player's profile arrives from the server.
    /// </summary>
    public class UserInfoLoadedEvent
    {
        public UserInfoLoadedEvent(GetUserInfoResponse response)
        {
            Response = response;
        }

        public GetUserInfoResponse Response { get; private set; }
    }
}
