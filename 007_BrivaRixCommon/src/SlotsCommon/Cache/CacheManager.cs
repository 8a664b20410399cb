using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NLog;

namespace Slots.Common.Cache
{
    /// <summary>
    /// Keeps what the game fetches over HTTP (pictures) in a folder on the device, one file per
    /// address, and serves the kept file instead of fetching it again, in this run and the next.
    /// Fetches go through HttpMessageHandler; only a successful GET is kept.
    /// </summary>
    public class CacheManager
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Cleanup removes the files not served for this long.
        /// </summary>
        private static readonly TimeSpan KeepUnused = TimeSpan.FromDays(7);

        private readonly string _folder;

        public CacheManager(string folder)
        {
            _folder = folder;
            HttpMessageHandler = new CachingHandler(this);
        }

        /// <summary>
        /// For HttpClient; it answers from the folder when it can.
        /// </summary>
        public HttpMessageHandler HttpMessageHandler { get; private set; }

        /// <summary>
        /// Once set, nothing more is downloaded (the player declined downloading on a metered
        /// connection); kept files are still served.
        /// </summary>
        public bool UpdateCancel { get; set; }

        /// <summary>
        /// Removes the kept files not served for a week.
        /// </summary>
        public void Cleanup()
        {
            if (!Directory.Exists(_folder))
            {
                return;
            }

            var oldest = DateTime.UtcNow - KeepUnused;
            foreach (var file in new DirectoryInfo(_folder).GetFiles())
            {
                try
                {
                    if (file.LastWriteTimeUtc < oldest)
                    {
                        file.Delete();
                    }
                }
                catch (IOException ex)
                {
                    Log.Warn("Can't remove cached file {0}: {1}", file.Name, ex.Message);
                }
            }
        }

        private string GetPath(Uri address)
        {
            var hash = SHA1.HashData(Encoding.UTF8.GetBytes(address.AbsoluteUri));
            return Path.Combine(_folder, Convert.ToHexString(hash));
        }

        /// <summary>
        /// A file being written is moved in place whole, so a reader never sees half of it.
        /// </summary>
        private void Keep(string path, byte[] content)
        {
            var part = path + "." + Guid.NewGuid().ToString("N");
            try
            {
                Directory.CreateDirectory(_folder);
                File.WriteAllBytes(part, content);
                File.Move(part, path, true);
            }
            catch (IOException ex)
            {
                Log.Warn("Can't keep {0} in the cache: {1}", path, ex.Message);
                File.Delete(part);
            }
        }

        private sealed class CachingHandler : DelegatingHandler
        {
            private readonly CacheManager _cache;

            public CachingHandler(CacheManager cache)
                : base(new HttpClientHandler())
            {
                _cache = cache;
            }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                if (request.Method != HttpMethod.Get)
                {
                    return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
                }

                var path = _cache.GetPath(request.RequestUri);
                try
                {
                    var kept = File.OpenRead(path);
                    // Served now, so Cleanup keeps it a while longer.
                    File.SetLastWriteTimeUtc(path, DateTime.UtcNow);
                    return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StreamContent(kept), RequestMessage = request };
                }
                catch (FileNotFoundException)
                {
                }
                catch (DirectoryNotFoundException)
                {
                }

                if (_cache.UpdateCancel)
                {
                    throw new OperationCanceledException("Downloads were cancelled: " + request.RequestUri);
                }

                var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    return response;
                }

                var received = response.Content;
                var content = await received.ReadAsByteArrayAsync(cancellationToken).ConfigureAwait(false);
                _cache.Keep(path, content);

                response.Content = new ByteArrayContent(content);
                response.Content.Headers.ContentType = received.Headers.ContentType;
                received.Dispose();
                return response;
            }
        }
    }
}
