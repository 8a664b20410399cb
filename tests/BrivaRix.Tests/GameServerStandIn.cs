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

        /// <summary>
        /// Until disposed, the stand-in's draws (reel stops among them) all fall at this position,
        /// so that a test knows what its spins win and no big win or bonus game comes unasked.
        /// </summary>
        public static IDisposable DrawsAt(int position)
        {
            var random = World.Random;
            World.Random = new Fixed(position);
            return new Restore(() => World.Random = random);
        }

        /// <summary>Until disposed, the stand-in's clock runs this far ahead of the machine's.</summary>
        public static IDisposable ClockAhead(TimeSpan ahead)
        {
            var before = StandIn.World.ClockAhead;
            StandIn.World.ClockAhead = ahead;
            return new Restore(() => StandIn.World.ClockAhead = before);
        }

        sealed class Fixed : Random
        {
            readonly int position;

            public Fixed(int position)
            {
                this.position = position;
            }

            public override int Next(int maxValue) => position % maxValue;

            public override int Next(int minValue, int maxValue) => minValue + position % (maxValue - minValue);
        }

        sealed class Restore : IDisposable
        {
            readonly Action restore;

            public Restore(Action restore)
            {
                this.restore = restore;
            }

            public void Dispose() => restore();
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
