using Slots.Common.Network;
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Lobby
{
    /// <summary>
    /// The game server's calls for playing a machine (server_path, service GameService).
    /// </summary>
    public class GameService : ServiceBase
    {
        public GameService(SessionManager sessionManager, RequestManager requestManager, RequestFactory requestFactory)
            : base(sessionManager, requestManager, requestFactory)
        {
        }
    }
}
