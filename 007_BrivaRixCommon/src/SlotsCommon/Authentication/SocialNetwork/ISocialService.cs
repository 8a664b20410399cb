using System.Threading.Tasks;

namespace Slots.Common.Authentication.SocialNetwork
{
    /// <summary>
    /// The social network the player may log in with.
    /// </summary>
    public interface ISocialService
    {
        bool IsLogged();
        Task Login();
        Task Logout();
        Task<SocialNetworkUserInfo> GetMe();
    }
}
