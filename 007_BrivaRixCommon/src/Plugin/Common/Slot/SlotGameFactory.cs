using BrivaRix.Common.Screens.Plugin;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Plugin.MiniGame;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using Slots.Common;
using Slots.Common.DeviceInfo;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Plugin;

namespace Plugin.Common.Slot
{
    /// <summary>
    /// Makes each machine as a slot game on the reels engine, and the bonus games those win, laid
    /// out on the coordinate system the host sets and calling the server through the host's
    /// request facade.
    /// </summary>
    public class SlotGameFactory : PluginFactory, ISlotGameFactory
    {
        private readonly SlotsGame _game;
        private readonly IDeviceInfo _deviceInfo;
        private Rectangle _coordinateSystem;

        public SlotGameFactory(SlotsGame game, GameService gameService, UserSettings userSettings, GameSession gameSession,
            IUserAvatarLoader userAvatarLoader, IDeviceInfo deviceInfo)
            : base(gameService, userSettings, gameSession, userAvatarLoader)
        {
            _game = game;
            _deviceInfo = deviceInfo;
        }

        public IContentManager CommonContentManager { get; set; }

        public IRequestFacade RequestFacade { get; set; }

        public Rectangle CoordinateSystem
        {
            get { return _coordinateSystem; }
        }

        public bool IsIPad { get; private set; }

        public bool NeedFixPosition { get; private set; }

        /// <summary>
        /// Where the games made from now on are laid out.
        /// </summary>
        public void SetCoordinateSystem(Rectangle coordinateSystem, bool isIPad, bool needFixPosition)
        {
            _coordinateSystem = coordinateSystem;
            IsIPad = isIPad;
            NeedFixPosition = needFixPosition;
        }

        /// <summary>
        /// Every machine whose package does not say it is a plugin.
        /// </summary>
        public override bool ContainsSlotGame(GameSubType gameInfo)
        {
            return !base.ContainsSlotGame(gameInfo);
        }

        /// <summary>
        /// The machine's slot game, its re-spins in series of the config's count; it starts once the
        /// host initializes it.
        /// </summary>
        public SceneObject CreateSlotGame(GameSubType gameInfo)
        {
            return new GraphicsSlotGame<BaseReelsGame>(_game, CreateContentManager(gameInfo.gameSubTypeId, _game, CommonContentManager),
                gameInfo.gameSubTypeId, CreateReelsGame, _gameService, _gameSession, RequestFacade, () => _coordinateSystem);
        }

        /// <summary>
        /// A machine's reels, their re-spins in series of the config's count.
        /// </summary>
        public static BaseReelsGame CreateReelsGame(IGameConfig config)
        {
            var reSpins = ((SlotConfig)config).reSpins;
            return new BaseReelsGame(config, reSpins != null ? reSpins.spins : 0);
        }

        /// <summary>
        /// The bonus game, made ready for the host to load and start.
        /// </summary>
        public override IPlugin CreateBonusGame(GameSubType gameInfo, StartParams startParams)
        {
            var plugin = new MiniGamePlugin(gameInfo.gameSubTypeId, startParams, this, _gameService);
            plugin.Create(_game, CommonContentManager, null, new PluginFeatures(), RequestFacade, _coordinateSystem);
            return plugin;
        }
    }
}
