using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Evtero;
using Evtero.Storage;
using NLog;
using Plugin.Common.Slot;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Network;

namespace Slots.Common.Machines
{
    /// <summary>
    /// Keeps the machines' packages on the device: learns from the server's assets batch list which
    /// packages there are, fetches the queued ones one after another into the storage (as name_tmp,
    /// then in place of the old one), checks each opens as a machine's package and hands it to the
    /// slot factory, which opens the machine from it. Without machine management the machines the
    /// player's level opened are fetched by themselves; others wait for the player.
    /// </summary>
    public class MachineManager : IMachineManager, IListener<LevelUpEvent>, IListener<ConnectionTypeChangedEvent>
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly DeviceSpaceChecker _deviceSpaceChecker;
        private readonly DownloadManager _downloadManager;
        private readonly PackageManager _packageManager;
        private readonly RemotePackageProvider _remotePackageProvider;
        private readonly IStorage _storage;
        private readonly UserSettings _userSettings;
        private readonly ProgressReporter _progressReporter;
        private readonly INetworkConnectionManager _networkConnectionManager;
        private readonly SlotGameFactory _slotGameFactory;

        private readonly object _sync = new object();
        private readonly Dictionary<int, RemotePackage> _remote = new Dictionary<int, RemotePackage>();
        private readonly HashSet<int> _installed = new HashSet<int>();
        private readonly List<int> _queue = new List<int>();
        private readonly List<GameSubType> _machines = new List<GameSubType>();
        private CancellationTokenSource _cancellation = new CancellationTokenSource();
        private Task _running;
        private int _current = -1;
        private double _progress;
        private int _level;
        private bool _goldenRoomEnabled;
        private bool _machineManagementEnabled;

        public MachineManager(DeviceSpaceChecker deviceSpaceChecker, DownloadManager downloadManager, PackageManager packageManager,
            ISpecialAssetsManager specialAssetsManager, RemotePackageProvider remotePackageProvider, IStorage storage, IDeviceInfo deviceInfo,
            UserSettings userSettings, ProgressReporter progressReporter, INetworkConnectionManager networkConnectionManager,
            SlotGameFactory slotGameFactory)
        {
            _deviceSpaceChecker = deviceSpaceChecker;
            _downloadManager = downloadManager;
            _packageManager = packageManager;
            _remotePackageProvider = remotePackageProvider;
            _storage = storage;
            _userSettings = userSettings;
            _progressReporter = progressReporter;
            _networkConnectionManager = networkConnectionManager;
            _slotGameFactory = slotGameFactory;
        }

        public async Task Initialize(GameType rootGame, int level)
        {
            RemotePackageList list;
            try
            {
                list = await _remotePackageProvider.GetPackagesAsync(_downloadManager, RemotePackageProvider.MachinesResourceType,
                    _cancellation.Token).ConfigureAwait(false);
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                Log.WarnException("The machine packages' list could not be read", e);
                list = new RemotePackageList { packages = new List<RemotePackage>() };
            }

            var pending = new List<int>();
            lock (_sync)
            {
                _level = level;
                _machines.Clear();
                _machines.AddRange(rootGame.subGames);
                _remote.Clear();
                foreach (var package in list.packages.Where(p => p.gameSubTypeId > 0))
                    _remote[package.gameSubTypeId] = package;

                foreach (var machine in _machines)
                {
                    var id = machine.gameSubTypeId;
                    if (!_installed.Contains(id) && IsInstalledOnDevice(id) && !OpenInstalled(id))
                        continue;
                    if (_installed.Contains(id) || !_remote.ContainsKey(id))
                        continue;
                    if (IsFetchedByItself(machine))
                        Enqueue(id, false);
                    else
                        pending.Add(id);
                }
            }
            if (pending.Count > 0)
                _progressReporter.ShowIcon(pending.ToArray());
        }

        public Task Reinit(GameType rootGame)
        {
            return Initialize(rootGame, _level);
        }

        /// <summary>
        /// Stops the downloads and forgets the machines (a new login follows); the packages stay.
        /// </summary>
        public void Reset()
        {
            lock (_sync)
            {
                _cancellation.Cancel();
                _cancellation = new CancellationTokenSource();
                _running = null;
                _queue.Clear();
                _machines.Clear();
                _remote.Clear();
                _current = -1;
                _progress = 0;
            }
            _progressReporter.Reset();
        }

        public Task Run()
        {
            lock (_sync)
            {
                if (_running == null || _running.IsCompleted)
                    _running = Task.Run(() => DownloadQueueAsync(_cancellation.Token));
                return _running;
            }
        }

        public bool IsDownloaded(int gameSubTypeId)
        {
            lock (_sync)
                return _installed.Contains(gameSubTypeId);
        }

        public bool IsPending(int gameSubTypeId)
        {
            lock (_sync)
                return _remote.ContainsKey(gameSubTypeId) && !_installed.Contains(gameSubTypeId)
                       && !_queue.Contains(gameSubTypeId) && _current != gameSubTypeId;
        }

        public bool HasUpdate(int gameSubTypeId)
        {
            lock (_sync)
            {
                RemotePackage package;
                return _installed.Contains(gameSubTypeId) && _remote.TryGetValue(gameSubTypeId, out package)
                       && package.version > _packageManager.GetInstalledVersion(package.name);
            }
        }

        public float GetProgress(int gameSubTypeId)
        {
            lock (_sync)
                return _current == gameSubTypeId ? (float)_progress : 0f;
        }

        /// <summary>
        /// The machine is fetched next, once the player agreed to a metered connection; without a
        /// connection the player is told so.
        /// </summary>
        public Task PrioritizeGame(int gameSubTypeId, IMachinesDownloadMessageBoxService messageBoxService)
        {
            if (IsDownloaded(gameSubTypeId))
                return Task.FromResult(true);
            return Fetch(gameSubTypeId, messageBoxService);
        }

        public Task UpdateGame(int gameSubTypeId, IMachinesDownloadMessageBoxService messageBoxService)
        {
            return Fetch(gameSubTypeId, messageBoxService);
        }

        private async Task Fetch(int gameSubTypeId, IMachinesDownloadMessageBoxService messageBoxService)
        {
            lock (_sync)
            {
                if (!_remote.ContainsKey(gameSubTypeId) || _current == gameSubTypeId)
                    return;
            }
            var connection = _networkConnectionManager.ConnectionType;
            if (connection == NetworkConnection.None)
            {
                messageBoxService.ShowNoInternetConnection();
                return;
            }
            if (connection == NetworkConnection.Celluler && !await messageBoxService.CanDownloadOnMeteredConnection(gameSubTypeId))
                return;
            lock (_sync)
                Enqueue(gameSubTypeId, true);
            _progressReporter.HideIcon(gameSubTypeId);
            messageBoxService.ShowItsOnTheWay();
            Run();
        }

        public bool CanDelete(int gameSubTypeId)
        {
            lock (_sync)
                return _machineManagementEnabled && _installed.Contains(gameSubTypeId) && _current != gameSubTypeId;
        }

        public void DeleteGame(int gameSubTypeId)
        {
            lock (_sync)
            {
                if (!_installed.Remove(gameSubTypeId))
                    return;
                var name = PackageName(gameSubTypeId);
                _slotGameFactory.RemovePackage(gameSubTypeId);
                _storage.DeleteFile(_userSettings.GetPackageLocalFileName(name));
                _packageManager.Remove(name);
            }
            _progressReporter.ShowIcon(gameSubTypeId);
        }

        public void PauseDownload()
        {
            _downloadManager.Pause();
        }

        public void ResumeDownload()
        {
            _downloadManager.Resume();
        }

        public void ReloadCurrent()
        {
            Run();
        }

        public void SetGoldenRoomEnabled(bool enabled)
        {
            _goldenRoomEnabled = enabled;
        }

        public void SetMachineManagementEnabled(bool enabled)
        {
            _machineManagementEnabled = enabled;
        }

        /// <summary>
        /// The machines the new level opened are fetched by themselves.
        /// </summary>
        public void Handle(LevelUpEvent message)
        {
            var queued = false;
            lock (_sync)
            {
                _level = message.Level;
                foreach (var machine in _machines.Where(m => IsPending(m.gameSubTypeId) && IsFetchedByItself(m)))
                {
                    Enqueue(machine.gameSubTypeId, false);
                    queued = true;
                }
            }
            if (queued)
                Run();
        }

        public void Handle(ConnectionTypeChangedEvent message)
        {
            bool waiting;
            lock (_sync)
                waiting = _queue.Count > 0;
            if (waiting && _networkConnectionManager.ConnectionType != NetworkConnection.None)
                Run();
        }

        private static string PackageName(int gameSubTypeId)
        {
            return "machine_" + gameSubTypeId + ".zip";
        }

        private bool IsFetchedByItself(GameSubType machine)
        {
            return !_machineManagementEnabled && !machine.upcomming && machine.levelTypeId <= _level
                   && (_goldenRoomEnabled || machine.roomType != RoomType.Gold);
        }

        private void Enqueue(int gameSubTypeId, bool first)
        {
            _queue.Remove(gameSubTypeId);
            _queue.Insert(first ? 0 : _queue.Count, gameSubTypeId);
        }

        private bool IsInstalledOnDevice(int gameSubTypeId)
        {
            var name = PackageName(gameSubTypeId);
            return _packageManager.GetInstalledVersion(name) > 0 && _storage.FileExists(_userSettings.GetPackageLocalFileName(name));
        }

        /// <summary>
        /// Opens the package on the device and hands it to the slot factory; false (and the package
        /// forgotten) when it is not a machine's package.
        /// </summary>
        private bool OpenInstalled(int gameSubTypeId)
        {
            var name = PackageName(gameSubTypeId);
            var local = _userSettings.GetPackageLocalFileName(name);
            var package = ZipFile.CreateZipFile(_storage.OpenRead(local), local);
            if (package == null || !package.ContaintsEntry(GraphicsSlotGame<ReelsEngine.BaseGame.BaseReelsGame>.ConfigFile))
            {
                if (package != null)
                    package.Dispose();
                _packageManager.Remove(name);
                return false;
            }
            _slotGameFactory.AddPackage(gameSubTypeId, package);
            _installed.Add(gameSubTypeId);
            return true;
        }

        private async Task DownloadQueueAsync(CancellationToken cancellationToken)
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                RemotePackage package;
                lock (_sync)
                {
                    if (_queue.Count == 0 || _networkConnectionManager.ConnectionType == NetworkConnection.None)
                        return;
                    package = _remote[_queue[0]];
                    if (!_deviceSpaceChecker.EnsureSpace(package.size * 2))
                        return;
                    _current = package.gameSubTypeId;
                    _progress = 0;
                }
                _progressReporter.Start(package.gameSubTypeId);
                try
                {
                    await DownloadAsync(package, cancellationToken).ConfigureAwait(false);
                }
                catch (Exception e) when (e is HttpRequestException || e is IOException || e is InvalidDataException)
                {
                    Log.WarnException("Machine " + package.gameSubTypeId + " could not be downloaded", e);
                    lock (_sync)
                        _current = -1;
                    return;
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                lock (_sync)
                {
                    _queue.Remove(package.gameSubTypeId);
                    _current = -1;
                }
                _progressReporter.Finish(package.gameSubTypeId);
            }
        }

        private async Task DownloadAsync(RemotePackage package, CancellationToken cancellationToken)
        {
            var id = package.gameSubTypeId;
            var name = PackageName(id);
            var temporary = name + "_tmp";
            _storage.DeleteFile(temporary);
            using (var target = _storage.OpenFile(temporary))
            {
                if (target == null)
                    throw new IOException("the storage can't write " + temporary);
                await _downloadManager.DownloadAsync(package.url, target, package.size, progress =>
                {
                    lock (_sync)
                        _progress = progress;
                    _progressReporter.Progress(id, progress);
                }, cancellationToken).ConfigureAwait(false);
            }

            lock (_sync)
            {
                _installed.Remove(id);
                _slotGameFactory.RemovePackage(id);
                _storage.DeleteFile(name);
                _storage.RenameFile(temporary, name);
                _storage.ApplyPlatformAttributes(name);
                _userSettings.SetPackageLocalFileName(name, name);
                _packageManager.SetInstalled(name, package.version);
                if (!OpenInstalled(id))
                    throw new InvalidDataException("the package of machine " + id + " is no machine's package");
            }
        }
    }
}
