namespace Slots.Common.Lobby.Model.UserInfo
{
    /// <summary>
    /// The player's profile and level, as the lobby service answers getUserInfo.
    /// </summary>
    public class GetUserInfoResponse
    {
        public UserInfo userInfo { get; set; }
        public UserLevel userLevel { get; set; }
    }
}
