using System.Collections.Generic;

namespace Slots.Common.Network.ApiRequests
{
    /// <summary>
    /// One server call: the server it goes to, its service and method, the session and the named
    /// arguments.
    /// </summary>
    public class ApiRequest
    {
        public ApiRequest(ServerEndpoint endpoint, string service, string method, string session, Dictionary<string, object> args)
        {
            Endpoint = endpoint;
            Service = service;
            Method = method;
            Session = session;
            Args = args;
        }

        public ServerEndpoint Endpoint { get; private set; }
        public string Service { get; private set; }
        public string Method { get; private set; }
        public string Session { get; private set; }
        public Dictionary<string, object> Args { get; private set; }
    }
}
