using System.Threading.Tasks;

namespace Slots.Common.Network.ApiRequests
{
    /// <summary>
    /// A server service seen from the client: its calls go out with the current session through
    /// the request manager's queue.
    /// </summary>
    public abstract class ServiceBase
    {
        protected readonly SessionManager SessionManager;
        protected readonly RequestManager RequestManager;
        protected readonly RequestFactory RequestFactory;

        protected ServiceBase(SessionManager sessionManager, RequestManager requestManager, RequestFactory requestFactory)
        {
            SessionManager = sessionManager;
            RequestManager = requestManager;
            RequestFactory = requestFactory;
        }

        protected Task<T> Call<T>(ServerEndpoint endpoint, string service, string method, params object[] namesAndValues)
        {
            return RequestManager.SendAsync<T>(RequestFactory.Create(endpoint, service, method, SessionManager.SessionId, namesAndValues));
        }
    }
}
