using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Evtero;
using NLog;
using Slots.Common.DeviceInfo;
using Slots.Common.Network;

namespace Slots.Common.Machines
{
    /// <summary>
    /// Fetches the seasonal art package the server's assets batch list names (resource type
    /// "special") when the device has none: into the storage as name_tmp, then tells its name on the
    /// game thread, where the lobby's switcher takes it up.
    /// </summary>
    public class SpecialAssetsManager : ISpecialAssetsManager
    {
        public const string SpecialResourceType = "special";

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly DeviceSpaceChecker _deviceSpaceChecker;
        private readonly UserSettings _userSettings;
        private readonly DownloadManager _downloadManager;
        private readonly INetworkConnectionManager _networkConnectionManager;
        private readonly Game _game;
        private readonly RemotePackageProvider _remotePackageProvider;
        private RemotePackage _pending;
        private Task _downloading;

        public SpecialAssetsManager(DeviceSpaceChecker deviceSpaceChecker, UserSettings userSettings, DownloadManager downloadManager,
            IStorage storage, IDeviceInfo deviceInfo, IUriResolver uriResolver, INetworkConnectionManager networkConnectionManager, Game game)
        {
            _deviceSpaceChecker = deviceSpaceChecker;
            _userSettings = userSettings;
            _downloadManager = downloadManager;
            _networkConnectionManager = networkConnectionManager;
            _game = game;
            _remotePackageProvider = new RemotePackageProvider(uriResolver, deviceInfo);
            Storage = storage;
        }

        public event Action<string> OnPackageDownloaded = delegate { };

        public IStorage Storage { get; private set; }

        public bool IsSpecialAssetsFeatureActive { get; set; }

        public Task Initialize()
        {
            return PrepareDownload();
        }

        public async Task Run()
        {
            if (!IsSpecialAssetsFeatureActive || IsDownloadingActive())
                return;
            await PrepareDownload();
            StartDownload();
        }

        public bool IsDownloadingActive()
        {
            return _downloading != null && !_downloading.IsCompleted;
        }

        /// <summary>
        /// The first package of the list that is not on the device waits to be fetched.
        /// </summary>
        public async Task PrepareDownload()
        {
            _pending = null;
            if (_networkConnectionManager.ConnectionType == NetworkConnection.None)
                return;
            try
            {
                var list = await _remotePackageProvider.GetPackagesAsync(_downloadManager, SpecialResourceType, CancellationToken.None);
                _pending = list.packages.FirstOrDefault(p => !Storage.FileExists(_userSettings.GetPackageLocalFileName(p.name)));
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                Log.WarnException("The special assets' list could not be read", e);
            }
        }

        public void StartDownload()
        {
            var package = _pending;
            if (package == null || IsDownloadingActive() || !_deviceSpaceChecker.EnsureSpace(package.size * 2))
                return;
            _pending = null;
            _downloading = Task.Run(() => DownloadAsync(package));
        }

        private async Task DownloadAsync(RemotePackage package)
        {
            var temporary = package.name + "_tmp";
            try
            {
                Storage.DeleteFile(temporary);
                using (var target = Storage.OpenFile(temporary))
                    await _downloadManager.DownloadAsync(package.url, target, package.size, progress => { }, CancellationToken.None);
            }
            catch (Exception e) when (e is HttpRequestException || e is System.IO.IOException)
            {
                Log.WarnException("The special assets " + package.name + " could not be downloaded", e);
                Storage.DeleteFile(temporary);
                return;
            }
            _game.MarshalAsync(() => OnPackageDownloaded(package.name));
        }
    }
}
