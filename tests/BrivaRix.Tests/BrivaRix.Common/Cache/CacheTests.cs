using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using BrivaRix.Tests.Evtero.Content;
using Evtero;
using Slots.Common.Cache;
using Slots.Common.Content;
using Slots.Common.Lobby;
using Xunit;

namespace BrivaRix.Tests.BrivaRix.Common.Cache
{
    public class CacheTests : IDisposable
    {
        static readonly byte[] Picture = { 0x89, (byte)'P', (byte)'N', (byte)'G', 1, 2, 3 };

        readonly string folder = Path.Combine(Path.GetTempPath(), "cached_images-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        /// <summary>
        /// A picture fetched through the content manager is kept on the device and served from
        /// there in the next run without asking the server; one that can't be fetched is reported,
        /// loads nothing and is asked for again.
        /// </summary>
        [Fact]
        public void AFetchedPictureIsKeptAndServedAgainAFailedOneIsNot()
        {
            using (var server = new PictureServer())
            {
                var game = new Game(ContentPlatform.Create(null));
                var failed = new List<string>();
                using (var content = new HttpContentManager(game, new CacheManager(folder)))
                {
                    content.ResourceLoadFailed += failed.Add;
                    Assert.Equal(Picture, ReadAll(content.OpenStream(server.Address + "avatar.png")));
                    Assert.Null(content.OpenStream(server.Address + "missing.png"));
                }

                using (var content = new HttpContentManager(game, new CacheManager(folder)))
                {
                    content.ResourceLoadFailed += failed.Add;
                    Assert.Equal(Picture, ReadAll(content.OpenStream(server.Address + "avatar.png")));
                    Assert.Null(content.OpenStream(server.Address + "missing.png"));
                }

                Assert.Equal(new[] { "/avatar.png", "/missing.png", "/missing.png" }, server.Requests);
                Assert.Equal(new[] { server.Address + "missing.png", server.Address + "missing.png" }, failed);
            }
        }

        /// <summary>
        /// Polled items are loaded once and served until they are older than the interval or reset;
        /// a tick loads them only when they are due.
        /// </summary>
        [Fact]
        public async Task PolledItemsAreLoadedAgainOnlyWhenDueOrReset()
        {
            var loads = 0;
            var kept = new CacheWithPolling(TimeSpan.FromHours(1));
            kept.SetLoaderFunc(() => Task.FromResult(++loads));
            Assert.Equal(1, await kept.GetItemsAsync<int>());
            kept.HandleTick();
            Assert.Equal(1, await kept.GetItemsAsync<int>());
            kept.Reset();
            Assert.Equal(2, await kept.GetItemsAsync<int>());

            var due = new CacheWithPolling(TimeSpan.Zero);
            due.SetLoaderFunc(() => Task.FromResult(++loads));
            due.HandleTick();
            Assert.Equal(3, loads);
            Assert.Equal(4, await due.GetItemsAsync<int>());
        }

        static byte[] ReadAll(Stream stream)
        {
            using (stream)
            {
                var bytes = new MemoryStream();
                stream.CopyTo(bytes);
                return bytes.ToArray();
            }
        }

        /// <summary>Serves the picture at /avatar.png and nothing else, noting every request.</summary>
        sealed class PictureServer : IDisposable
        {
            readonly HttpListener listener = new HttpListener();

            public PictureServer()
            {
                var port = new TcpListener(IPAddress.Loopback, 0);
                port.Start();
                Address = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
                port.Stop();
                listener.Prefixes.Add(Address);
                listener.Start();
                Task.Run(Serve);
            }

            public string Address { get; }

            public List<string> Requests { get; } = new List<string>();

            async Task Serve()
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    lock (Requests)
                        Requests.Add(context.Request.Url.AbsolutePath);
                    if (context.Request.Url.AbsolutePath == "/avatar.png")
                        context.Response.OutputStream.Write(Picture, 0, Picture.Length);
                    else
                        context.Response.StatusCode = 404;
                    context.Response.Close();
                }
            }

            public void Dispose()
            {
                listener.Close();
            }
        }
    }
}
