using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using StandIn = GameServer;

namespace BrivaRix.Tests
{
    /// <summary>
    /// The game server stand-in, started once for the whole test run and reached through the proxy
    /// setting, as the program reaches it (a test's own server on a loopback address is reached
    /// directly). One for all: the client's shared HttpClients keep the proxy they first went
    /// through.
    /// </summary>
    static class GameServerStandIn
    {
        static readonly Lazy<StandIn.World> world = new Lazy<StandIn.World>(Start);

        public static StandIn.World World
        {
            get { return world.Value; }
        }

        static StandIn.World Start()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var started = new StandIn.World();
            StandIn.Program.Start(started, port.ToString());
            var proxy = "http://127.0.0.1:" + port;
            Environment.SetEnvironmentVariable("HTTP_PROXY", proxy);
            HttpClient.DefaultProxy = new WebProxy(proxy, true);
            return started;
        }
    }
}
