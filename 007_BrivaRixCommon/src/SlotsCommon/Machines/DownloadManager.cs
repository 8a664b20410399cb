using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.DeviceInfo;

namespace Slots.Common.Machines
{
    /// <summary>
    /// Fetches files over HTTP into the device's storage, reporting how far each is; while paused
    /// (a game loads) a download waits between its chunks.
    /// </summary>
    public class DownloadManager : IDisposable
    {
        private static readonly HttpClient Client = new HttpClient();

        private readonly ManualResetEventSlim _running = new ManualResetEventSlim(true);

        public DownloadManager(DeviceEnvironment environment)
        {
        }

        public bool IsPaused
        {
            get { return !_running.IsSet; }
        }

        public void Pause()
        {
            _running.Reset();
        }

        public void Resume()
        {
            _running.Set();
        }

        /// <summary>
        /// The answer to a GET of the url, as text.
        /// </summary>
        public Task<string> GetStringAsync(string url, CancellationToken cancellationToken)
        {
            return Client.GetStringAsync(url, cancellationToken);
        }

        /// <summary>
        /// Writes what the url answers into the target; progress goes from 0 to 1 by the length the
        /// server gives, or the size expected when it gives none.
        /// </summary>
        public async Task DownloadAsync(string url, Stream target, long expectedSize, Action<double> progress, CancellationToken cancellationToken)
        {
            using (var response = await Client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
            {
                response.EnsureSuccessStatusCode();
                var total = response.Content.Headers.ContentLength ?? expectedSize;
                using (var source = await response.Content.ReadAsStreamAsync(cancellationToken))
                {
                    var buffer = new byte[81920];
                    long done = 0;
                    int read;
                    while ((read = await source.ReadAsync(buffer, 0, buffer.Length, cancellationToken)) > 0)
                    {
                        await target.WriteAsync(buffer, 0, read, cancellationToken);
                        done += read;
                        if (total > 0)
                            progress(Math.Min(1.0, done / (double)total));
                        if (!_running.IsSet)
                            await Task.Run(() => _running.Wait(cancellationToken), cancellationToken);
                    }
                }
            }
        }

        public void Dispose()
        {
            _running.Dispose();
        }
    }
}
