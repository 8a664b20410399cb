/*
 * Builds lobby game icons from one shared icon scene and keeps each icon's overlays in step with
 * machine download, lock and purchase state. The constructor indexes icon resources by game
 * sub-type id. Each icon made by CreateIcon(int, ...) is recorded per id so that later download,
 * icon-visibility and purchase events can reach every live copy. The machine events mostly queue
 * their work onto the game thread. That work then updates a per-id DownloadingState and adds or
 * removes overlays through GameIconOverlayFactory. DestroyIcon must be used to release an icon so
 * that both lookup maps and the progress bar list drop it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Managers.Plugins;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2;
using Evtero.SceneV2.Resource;
using Evtero.SceneV2.Widgets;
using Slots.Common;
using Slots.Common.Events;
using Slots.Common.Helpers;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Machines;
using BrivaRix.Common.Utils;
using Button = Evtero.SceneV2.Widgets.Button;

namespace BrivaRix.Common.Screens
{
    public class GameIconFactory : IGameIconFactory,
        IListener<MachineDownloadStartEvent>,
        IListener<MachineDownloadProgressEvent>,
        IListener<MachineDownloadFinishEvent>,
        IListener<MachineDownloadResetEvent>,
        IListener<MachineDownloadShowIconEvent>,
        IListener<MachineDownloadHideIconEvent>,
        IListener<MachinePurchasedEvent>
    {
        /// <summary>
        /// One live icon for a game. ForceLocked icons are skipped when download icons are shown or
        /// hidden and when a purchase removes the PayToUnlock overlay.
        /// </summary>
        private class IconWithLocation
        {
            public SceneObject Icon;
            public GameIconLocation Location;
            public bool ForceLocked;
        }

        /// <summary>
        /// A progress overlay on one icon: the Loading overlay container, the bar inside it that
        /// gets scaled, and the icon that owns it, which DestroyIcon matches on.
        /// </summary>
        private class ProgressBarEntity
        {
            public SceneObject Container { get; private set; }
            public SceneObject Bar { get; private set; }
            public SceneObject Icon { get; private set; }

            public ProgressBarEntity(SceneObject container, SceneObject bar, SceneObject icon)
            {
                Container = container;
                Bar = bar;
                Icon = icon;
            }
        }

        /// <summary>
        /// Download view state for one game sub-type id, shared by all of that id's icons. It is
        /// created on first access and lives until a MachineDownloadResetEvent clears every entry.
        /// </summary>
        private class DownloadingState
        {
            public bool Downloading;
            public bool ShowIcon;
            public float Progress;
            /// <summary>
            /// One entry per unlocked icon that got a Loading overlay while Downloading was true;
            /// FinishDownloading empties the list.
            /// </summary>
            public List<ProgressBarEntity> ProgressBars;
        }

        private readonly IMachineManager _machineManager;
        private readonly PluginsManager _pluginsManager;
        /// <summary>
        /// Game sub-type id to every icon created for it; GetIcons adds an empty list for an
        /// unknown id.
        /// </summary>
        private readonly Dictionary<int, List<IconWithLocation>> _iconsMap;
        /// <summary>
        /// Reverse lookup from an icon to its id, so DestroyIcon can find the right list and state.
        /// </summary>
        private readonly Dictionary<SceneObject, int> _iconsGameSubTypeIdMap;
        private readonly Dictionary<int, DownloadingState> _downloadingStates;
        private readonly SceneResource _iconsSceneResource;
        /// <summary>
        /// Icon templates keyed by the number taken from each resource's "Id" property.
        /// </summary>
        private readonly Dictionary<int, SceneObjectResource> _iconResources;
        private readonly SceneObjectResource _comingSoonIconResource;
        private readonly SceneBuilder _sceneBuilder;
        private readonly SoundManager _soundManager;
        private readonly GameIconOverlayFactory _overlayFactory;
        private readonly FeaturesChecker.FeaturesChecker _featuresChecker;

        public GameIconFactory(IContentManager contentManager, IMachineManager machineManager,
           PluginsManager pluginsManager, SoundManager soundManager, FeaturesChecker.FeaturesChecker featuresChecker, Game game)
        {
            _sceneBuilder = new SceneBuilder(game, contentManager);
            _machineManager = machineManager;
            _pluginsManager = pluginsManager;
            _soundManager = soundManager;
            _featuresChecker = featuresChecker;
            _iconsMap = new Dictionary<int, List<IconWithLocation>>();
            _iconsGameSubTypeIdMap = new Dictionary<SceneObject, int>();
            _downloadingStates = new Dictionary<int, DownloadingState>();

            _iconsSceneResource = contentManager.Load<SceneResource>("sceneAllIcons.object");
            _iconResources = new Dictionary<int, SceneObjectResource>();
            // Only resources whose Id holds "Game" followed by digits are indexed. For example
            // "Game42" gives key 42. The regex is not anchored, so the digits may sit anywhere in
            // the text. When two resources give the same key, the later one wins.
            foreach (var resource in _iconsSceneResource.Objects.Values.OfType<SceneObjectResource>())
            {
                if (resource.Properties != null)
                {
                    object id;
                    if (resource.Properties.TryGetValue("Id", out id))
                    {
                        // The cast needs the property value to be a string; any other type throws
                        // here.
                        var gameSubTypeStr = (string)id;
                        var match = System.Text.RegularExpressions.Regex.Match(gameSubTypeStr, @"Game(\d+)");
                        if (match.Success)
                        {
                            // A digit run too long for an int makes int.Parse throw, which stops
                            // the constructor.
                            var key = int.Parse(match.Groups[1].Value);
                            _iconResources[key] = resource;
                        }
                    }
                }
            }
            _comingSoonIconResource = _iconsSceneResource.Find("ComingSoon");
            _overlayFactory = new GameIconOverlayFactory(contentManager, _sceneBuilder, GameIconOverlayFactory.OverlayTemplate.Normal);
        }

        /// <summary>
        /// Puts a Loading overlay on the icon and drops its DownloadIcon overlay, since the bar
        /// takes its place. AddOverlay hands back an existing overlay, so a second call reuses the
        /// container. A new ProgressBarEntity is still appended to the list.
        /// </summary>
        private void CreateProgressBar(DownloadingState state, int gameSubTypeId, SceneObject icon)
        {
            var container = _overlayFactory.AddOverlay(icon, GameIconOverlayFactory.Overlay.Loading);
            _overlayFactory.RemoveOverlay(icon, GameIconOverlayFactory.Overlay.DownloadIcon);

            var bar = container.FindById<SceneObject>(GameIconOverlayFactory.ProgressBarId);
            // The starting fill comes from the machine manager's current progress, not from the
            // stored state. This lets an icon created mid-download start at the right width.
            // Without a manager the bar starts empty.
            if (_machineManager != null)
            {
                GameIconOverlayFactory.SetProgress(bar, _machineManager.GetProgress(gameSubTypeId));
            }
            else
            {
                GameIconOverlayFactory.SetProgress(bar, 0f);
            }

            state.ProgressBars.Add(new ProgressBarEntity(container, bar, icon));
        }

        private List<IconWithLocation> GetIcons(int gameSubTypeId)
        {
            List<IconWithLocation> result;
            if (!_iconsMap.TryGetValue(gameSubTypeId, out result))
            {
                result = new List<IconWithLocation>();
                _iconsMap[gameSubTypeId] = result;
            }
            return result;
        }

        private DownloadingState GetDownloadingState(int gameSubTypeId)
        {
            DownloadingState result;
            if (!_downloadingStates.TryGetValue(gameSubTypeId, out result))
            {
                result = new DownloadingState();
                result.ProgressBars = new List<ProgressBarEntity>();
                _downloadingStates[gameSubTypeId] = result;
            }
            return result;
        }

        public void StartDownloading(int[] gameSubTypeIds)
        {
            for (int i = 0; i < gameSubTypeIds.Length; i++)
            {
                StartDownloading(gameSubTypeIds[i]);
            }
        }

        /// <summary>
        /// Marks the id as downloading and adds bars to its existing icons. A repeated start
        /// returns early, so bars are not doubled. For a locked game, Downloading is still set but
        /// no bars are made. Icons created later get a bar only once the game is no longer locked.
        /// </summary>
        public void StartDownloading(int gameSubTypeId)
        {
            var downloadingState = GetDownloadingState(gameSubTypeId);
            if (downloadingState.Downloading)
            {
                return;
            }
            downloadingState.Downloading = true;
            if (_pluginsManager.IsLocked(gameSubTypeId))
            {
                return;
            }
            var icons = GetIcons(gameSubTypeId);
            foreach (var iconWithLocation in icons)
            {
                CreateProgressBar(downloadingState, gameSubTypeId, iconWithLocation.Icon);
            }
        }

        public void FinishDownloading(int[] gameSubTypeIds)
        {
            for (int i = 0; i < gameSubTypeIds.Length; i++)
            {
                FinishDownloading(gameSubTypeIds[i]);
            }
        }

        /// <summary>
        /// Clears Downloading and disposes every Loading container by detaching it from its parent.
        /// It returns early when no download was started.
        /// </summary>
        public void FinishDownloading(int gameSubTypeId)
        {
            var downloadingState = GetDownloadingState(gameSubTypeId);
            if (!downloadingState.Downloading)
            {
                return;
            }
            downloadingState.Downloading = false;
            foreach (var progressBar in downloadingState.ProgressBars)
            {
                progressBar.Container.SceneParent.RemoveChild(progressBar.Container, ComponentRemoveMode.Dispose);
            }

            downloadingState.ProgressBars.Clear();
        }

        private void AddDownloadIconOverlay(int[] gameSubTypeIds)
        {
            for (int i = 0; i < gameSubTypeIds.Length; i++)
            {
                AddDownloadIconOverlay(gameSubTypeIds[i]);
            }
        }

        /// <summary>
        /// Shows the download badge on all of the id's non-forced icons. It does nothing if the
        /// badge is already shown, if a download is running or if any progress bar still exists,
        /// because the bar replaces the badge.
        /// </summary>
        private void AddDownloadIconOverlay(int gameSubTypeId)
        {
            var downloadingState = GetDownloadingState(gameSubTypeId);
            if (downloadingState.ShowIcon || downloadingState.Downloading || downloadingState.ProgressBars.Any())
            {
                return;
            }
            downloadingState.ShowIcon = true;
            var icons = GetIcons(gameSubTypeId);
            foreach (var iconWithLocation in icons)
            {
                if (iconWithLocation.ForceLocked)
                {
                    continue;
                }
                _overlayFactory.AddOverlay(iconWithLocation.Icon, GameIconOverlayFactory.Overlay.DownloadIcon);
            }
        }

        private void RemoveDownloadIconOverlay(int[] gameSubTypeIds)
        {
            for (int i = 0; i < gameSubTypeIds.Length; i++)
            {
                RemoveDownloadIconOverlay(gameSubTypeIds[i]);
            }
        }

        /// <summary>
        /// Undoes AddDownloadIconOverlay. Only icons that are not ForceLocked are touched, which
        /// matches the icons the add skipped.
        /// </summary>
        private void RemoveDownloadIconOverlay(int gameSubTypeId)
        {
            var downloadingState = GetDownloadingState(gameSubTypeId);
            if (!downloadingState.ShowIcon)
            {
                return;
            }

            downloadingState.ShowIcon = false;
            var icons = GetIcons(gameSubTypeId);
            foreach (var iconWithLocation in icons)
            {
                if (iconWithLocation.ForceLocked)
                {
                    continue;
                }
                _overlayFactory.RemoveOverlay(iconWithLocation.Icon, GameIconOverlayFactory.Overlay.DownloadIcon);
            }
        }

        /// <summary>
        /// Called straight from the progress event handler without the game-thread dispatch the
        /// other handlers use. It stores the value and rescales every tracked bar. An unknown id
        /// just creates an empty state.
        /// </summary>
        public void SetProgress(int gameSubTypeId, float progress)
        {
            var downloadingState = GetDownloadingState(gameSubTypeId);
            downloadingState.Progress = progress;
            foreach (var progressBar in downloadingState.ProgressBars)
            {
                GameIconOverlayFactory.SetProgress(progressBar.Bar, progress);
            }
        }

        /// <summary>
        /// Position and origin are zeroed, so the caller decides where the icon sits.
        /// </summary>
        private Button CreateIcon(SceneObjectResource resource)
        {
            var icon = _sceneBuilder.BuildSceneObject<Button>(resource, _iconsSceneResource);
            icon.Model.Position = Vector2D.Zero;
            icon.Model.Origin = Vector2D.Zero;

            return icon;
        }

        /// <summary>
        /// The click passes a null game info, so OnGameClicked only plays the click sound for this
        /// icon. The icon is not registered, so download events never reach it.
        /// </summary>
        public Button CreateComingSoonIcon()
        {
            var result = CreateIcon(_comingSoonIconResource);
            _overlayFactory.AddOverlay(result, GameIconOverlayFactory.Overlay.Comingsoon);
            _overlayFactory.RemoveOverlay(result, GameIconOverlayFactory.Overlay.DownloadIcon);
            result.Clicked += () => OnGameClicked(result, null, GameIconLocation.Page);
            return result;
        }

        public void AddDownloadIcon(SceneObject icon)
        {
            _overlayFactory.AddOverlay(icon, GameIconOverlayFactory.Overlay.DownloadIcon);
        }

        public void RemoveDownloadIcon(SceneObject icon)
        {
            _overlayFactory.RemoveOverlay(icon, GameIconOverlayFactory.Overlay.DownloadIcon);
        }

        /// <summary>
        /// Returns null for an id with no indexed resource. The icon made here has no overlays and
        /// no click handler, and it is not tracked.
        /// </summary>
        public Button GetMachineIcon(int gameSubTypeId)
        {
            SceneObjectResource resource;
            if (!_iconResources.TryGetValue(gameSubTypeId, out resource))
            {
                return null;
            }
            return CreateIcon(resource);
        }

        /// <summary>
        /// Order matters: the state overlays come first, then a progress bar if a download is
        /// running, then the download badge if it is shown. The icon is registered last. With
        /// addOverlays false, none of these are added, but the icon is still registered, so later
        /// download and purchase events can add overlays to it.
        /// </summary>
        public Button CreateIcon(int gameSubTypeId, GameIconLocation gameIconLocation, bool forceLocked, bool addOverlays = true)
        {
            var icon = GetMachineIcon(gameSubTypeId);
            if (icon == null)
            {
                return null;
            }
            // AddIconOverlays reads this object's fields, so when addOverlays is true the plugins
            // manager must return a game info for the id.
            var gameInfo = _pluginsManager.GetGameInfo(gameSubTypeId);
            if (addOverlays)
            {
                AddIconOverlays(icon, gameInfo, forceLocked);
            }
            icon.Clicked += () => OnGameClicked(icon, gameInfo, gameIconLocation);

            var downloadingState = GetDownloadingState(gameSubTypeId);
            if (addOverlays && downloadingState.Downloading && !_pluginsManager.IsLocked(gameSubTypeId))
            {
                CreateProgressBar(downloadingState, gameSubTypeId, icon);
            }

            if (addOverlays && downloadingState.ShowIcon && !_pluginsManager.IsLocked(gameSubTypeId))
            {
                AddDownloadIcon(icon);
            }

            var icons = GetIcons(gameSubTypeId);
            _iconsGameSubTypeIdMap[icon] = gameSubTypeId;
            icons.Add(new IconWithLocation
            {
                Icon = icon,
                Location = gameIconLocation,
                ForceLocked = forceLocked
            });

            return icon;
        }

        /// <summary>
        /// Icons never registered by CreateIcon(int, ...) are ignored. Otherwise the icon is
        /// removed from both maps and from its game's progress bar list, and then disposed.
        /// </summary>
        public void DestroyIcon(SceneObject icon)
        {
            int gameSubTypeId;
            if (!_iconsGameSubTypeIdMap.TryGetValue(icon, out gameSubTypeId))
            {
                return;
            }
            _iconsGameSubTypeIdMap.Remove(icon);

            var icons = GetIcons(gameSubTypeId);
            var iconWithLocation = icons.Find(i => i.Icon == icon);
            // Progress bars are matched by the icon they were created for, not by list position.
            var index = icons.IndexOf(iconWithLocation);
            icons.RemoveAt(index);

            var downloadingState = GetDownloadingState(gameSubTypeId);
            downloadingState.ProgressBars.RemoveAll(p => p.Icon == icon);
            icon.Dispose();
        }

        public void HideLockedAnimation()
        {
            _overlayFactory.HideLockedAnimation();
        }

        /// <summary>
        /// Adds overlays from the game's flags. An upcoming game gets the golden Comingsoon
        /// treatment instead of Featured or Lock. In the locked branch (plugin lock or
        /// forceLocked), enabled pay-to-unlock plus readyForUnlockByMoney gives PayToUnlock and
        /// returns before Lock is added. For example, a locked game ready for money unlock gets
        /// PayToUnlock only. The same game with the feature off gets Lock.
        /// </summary>
        private void AddIconOverlays(SceneObject icon, GameSubType gameInfo, bool forceLocked)
        {
            if (gameInfo.newGame)
            {
                _overlayFactory.AddOverlay(icon, GameIconOverlayFactory.Overlay.New);
            }
            if (gameInfo.maintenanceMode)
            {
                _overlayFactory.AddOverlay(icon, GameIconOverlayFactory.Overlay.Maintenance);
            }
            if (gameInfo.featureGame && !gameInfo.upcomming)
            {
                _overlayFactory.AddOverlay(icon, GameIconOverlayFactory.Overlay.Featured);
            }
            if (gameInfo.upcomming)
            {
                _overlayFactory.MakeGoldenIcon(icon);
                _overlayFactory.AddOverlay(icon, GameIconOverlayFactory.Overlay.Comingsoon);
                _overlayFactory.RemoveOverlay(icon, GameIconOverlayFactory.Overlay.DownloadIcon);
            }
            if (_featuresChecker.IsEnabled(FeatureType.PayToUnlockMachine) && _pluginsManager.IsPremium(gameInfo.gameSubTypeId))
            {
                _overlayFactory.AddOverlay(icon, GameIconOverlayFactory.Overlay.Premium);
            }
            if (_pluginsManager.IsLocked(gameInfo) || forceLocked)
            {
                if (_featuresChecker.IsEnabled(FeatureType.PayToUnlockMachine) && gameInfo.readyForUnlockByMoney)
                {
                    _overlayFactory.AddOverlay(icon, GameIconOverlayFactory.Overlay.PayToUnlock);
                    return;
                }
                if (!gameInfo.upcomming)
                {
                    _overlayFactory.AddOverlay(icon, GameIconOverlayFactory.Overlay.Lock);
                }           
            }
        }

        /// <summary>
        /// The locked-level animation plays only for a locked game that is neither upcoming nor
        /// premium. Every click plays the button sound.
        /// </summary>
        private void OnGameClicked(Button icon, GameSubType gameInfo, GameIconLocation gameIconLocation)
        {
            _soundManager.PlayButtonClick();
            if (gameInfo != null && _pluginsManager.IsLocked(gameInfo) && !gameInfo.upcomming && !_pluginsManager.IsPremium(gameInfo.gameSubTypeId))
            {
                _overlayFactory.ShowLockedAnimation(icon, gameInfo);
            }
        }

        /// <summary>
        /// Only PayToUnlock is removed. AddIconOverlays never adds Lock alongside it, so no Lock
        /// overlay is left behind. ForceLocked icons keep their overlay.
        /// </summary>
        private void UpdatePurchasedMachine(int gameSubTypeId)
        {
            var icons = GetIcons(gameSubTypeId);
            foreach (var iconWithLocation in icons)
            {
                if (iconWithLocation.ForceLocked)
                {
                    continue;
                }
                _overlayFactory.RemoveOverlay(iconWithLocation.Icon, GameIconOverlayFactory.Overlay.PayToUnlock);
            }
        }

        /// <summary>
        /// Scene changes are queued to the game thread, so the event may arrive on another thread.
        /// </summary>
        public void Handle(MachineDownloadStartEvent message)
        {
            Static.Dispatcher.ToGameThreadAsync(() => StartDownloading(message.GameIds));
        }

        public void Handle(MachineDownloadProgressEvent message)
        {
            SetProgress(message.GameId, (float)message.Progress);
        }

        public void Handle(MachineDownloadFinishEvent message)
        {
            Static.Dispatcher.ToGameThreadAsync(() => FinishDownloading(message.GameIds));
        }

        /// <summary>
        /// Runs on the calling thread and drops all per-game state. Later lookups start again with
        /// Downloading and ShowIcon false and an empty bar list. Overlays already attached to icons
        /// are not removed here.
        /// </summary>
        public void Handle(MachineDownloadResetEvent message)
        {
            _downloadingStates.Clear();
        }

        public void Handle(MachineDownloadShowIconEvent message)
        {
            Static.Dispatcher.ToGameThreadAsync(() => AddDownloadIconOverlay(message.GameIds));
        }

        public void Handle(MachineDownloadHideIconEvent message)
        {
            Static.Dispatcher.ToGameThreadAsync(() => RemoveDownloadIconOverlay(message.GameIds));
        }

        public void Handle(MachinePurchasedEvent message)
        {
            Static.Dispatcher.ToGameThreadAsync(() => UpdatePurchasedMachine(message.GameSubTypeId));
        }
    }
}
