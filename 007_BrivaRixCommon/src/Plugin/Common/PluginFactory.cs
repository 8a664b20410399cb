using System.Collections.Generic;
using System.IO;
using BrivaRix.Common.Screens.Plugin;
using Evtero;
using Evtero.Content;
using Evtero.Storage;
using Plugin.Common.Slot;
using Plugin.MiniGame;
using Plugin.VideoSlot;
using ServiceStack.Text;
using Slots.Common;
using Slots.Common.DeviceInfo;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Plugin;

namespace Plugin.Common
{
    /// <summary>
    /// Makes the games a stage hosts from the machines' packages the machine manager hands it (the
    /// packages on the device, the same for every factory): a machine as a slot plugin, the bonus
    /// game a slot won. It makes no slot game of its own.
    /// </summary>
    public class PluginFactory : IPluginFactory
    {
        public const string BonusGameFile = "bonus/minigame.xml";

        protected readonly GameService _gameService;
        protected readonly UserSettings _userSettings;
        protected readonly GameSession _gameSession;
        protected readonly IUserAvatarLoader _userAvatarLoader;
        private static readonly Dictionary<int, ZipFile> _packages = new Dictionary<int, ZipFile>();
        private static readonly Dictionary<int, SlotConfig> _configs = new Dictionary<int, SlotConfig>();

        public PluginFactory(GameService gameService, UserSettings userSettings, GameSession gameSession, IUserAvatarLoader userAvatarLoader)
        {
            _gameService = gameService;
            _userSettings = userSettings;
            _gameSession = gameSession;
            _userAvatarLoader = userAvatarLoader;
        }

        /// <summary>
        /// A machine's package is there to be played (a newer one replaces it).
        /// </summary>
        public void AddPackage(int gameSubTypeId, ZipFile package)
        {
            lock (_packages)
            {
                ZipFile old;
                if (_packages.TryGetValue(gameSubTypeId, out old) && old != package)
                    old.Release();
                package.AddReference();
                _packages[gameSubTypeId] = package;
                _configs.Remove(gameSubTypeId);
            }
        }

        public void RemovePackage(int gameSubTypeId)
        {
            lock (_packages)
            {
                ZipFile package;
                if (_packages.TryGetValue(gameSubTypeId, out package))
                {
                    package.Release();
                    _packages.Remove(gameSubTypeId);
                }
            }
        }

        protected ZipFile GetPackage(int gameSubTypeId)
        {
            lock (_packages)
            {
                ZipFile package;
                if (!_packages.TryGetValue(gameSubTypeId, out package))
                    throw new FileNotFoundException("no package of machine " + gameSubTypeId);
                return package;
            }
        }

        /// <summary>
        /// The machine's files, from its package, falling back to the common content.
        /// </summary>
        public IHierarchicContentManager CreateContentManager(int gameSubTypeId, Game game, IContentManager commonContentManager)
        {
            return new HierarchicContentManager(commonContentManager as IHierarchicContentManager, game,
                new ZipFileStorage(GetPackage(gameSubTypeId), ""));
        }

        /// <summary>
        /// The name in the machine's config, once its package is there.
        /// </summary>
        public string GetSlotName(int gameSubTypeId)
        {
            var config = GetConfig(gameSubTypeId);
            return config == null || string.IsNullOrEmpty(config.name) ? gameSubTypeId.ToString() : config.name;
        }

        /// <summary>
        /// The machine's config, read from its package once it is there; null before.
        /// </summary>
        private SlotConfig GetConfig(int gameSubTypeId)
        {
            lock (_packages)
            {
                SlotConfig config;
                ZipFile package;
                if (!_configs.TryGetValue(gameSubTypeId, out config) && _packages.TryGetValue(gameSubTypeId, out package))
                {
                    using (var stream = package.OpenStream(GraphicsSlotGame<ReelsEngine.BaseGame.BaseReelsGame>.ConfigFile))
                    using (var reader = new StreamReader(stream))
                        _configs[gameSubTypeId] = config = JsonSerializer.DeserializeFromString<SlotConfig>(reader.ReadToEnd());
                }
                return config;
            }
        }

        /// <summary>
        /// Every machine is played from its package: a client needs no update for one.
        /// </summary>
        public bool IsSlotSupported(GameSubType gameInfo)
        {
            return true;
        }

        /// <summary>
        /// Whether the machine's package says it is played as a plugin (its config's "plugin").
        /// </summary>
        public virtual bool ContainsSlotGame(GameSubType gameInfo)
        {
            var config = GetConfig(gameInfo.gameSubTypeId);
            return config != null && config.plugin;
        }

        /// <summary>
        /// Whether the machine's package holds a bonus game.
        /// </summary>
        public bool IsBonusGameSupported(int subGameId)
        {
            lock (_packages)
            {
                ZipFile package;
                return _packages.TryGetValue(subGameId, out package) && package.ContaintsEntry(BonusGameFile);
            }
        }

        public IPlugin CreateSlot(GameSubType gameInfo)
        {
            return new VideoSlotPlugin(gameInfo.gameSubTypeId, this, _gameService, _gameSession);
        }

        public virtual IPlugin CreateBonusGame(GameSubType gameInfo, StartParams startParams)
        {
            return new MiniGamePlugin(gameInfo.gameSubTypeId, startParams, this, _gameService);
        }
    }
}
