using System;
using System.IO;
using System.Net.Http;
using Evtero;
using Evtero.Content;
using NLog;
using Slots.Common.Cache;

namespace Slots.Common.Content
{
    /// <summary>
    /// Content named by web addresses, such as pictures, fetched through the cache. A fetch that
    /// fails raises ResourceLoadFailed and loads nothing, so a sprite of it stays blank and what
    /// lies under it shows.
    /// </summary>
    public class HttpContentManager : AbstractContentManager
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly HttpClient _client;

        public HttpContentManager(Game game, CacheManager cache)
            : base(game, false)
        {
            // The cache's handler is shared, so this client leaves it open when disposed.
            _client = new HttpClient(cache.HttpMessageHandler, false);
        }

        /// <summary>
        /// The address that could not be fetched.
        /// </summary>
        public event Action<string> ResourceLoadFailed = delegate { };

        protected override string PrependBasePath(string basePath, string assetName)
        {
            return assetName;
        }

        protected override Stream OpenResourceStream(string name)
        {
            try
            {
                using (var response = _client.GetAsync(name).GetAwaiter().GetResult())
                {
                    response.EnsureSuccessStatusCode();
                    return new MemoryStream(response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult());
                }
            }
            catch (Exception ex)
            {
                Log.Warn("Can't fetch {0}: {1}", name, ex.Message);
                ResourceLoadFailed(name);
                return null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !IsDisposed)
            {
                _client.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
