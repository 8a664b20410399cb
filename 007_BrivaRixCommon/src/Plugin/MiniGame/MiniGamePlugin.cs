using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Screens.Plugin;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using MinigameEngine.Core;
using MinigameEngine.Core.Configuration;
using MinigameEngine.Core.Messaging;
using MinigameEngine.Infrastructure.Configuration;
using MinigameEngine.Infrastructure.Messaging;
using NLog;
using Plugin.Common;
using Plugin.Common.Minigame;
using Plugin.Common.VideoSlot;
using Plugin.VideoSlot;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Lobby;

namespace Plugin.MiniGame
{
    /// <summary>
    /// A bonus game a slot won, played on the mini-game engine from the machine's package
    /// (bonus/minigame.xml and its rounds' scenes): each pick goes to the server, whose answer plays
    /// the round's win and moves to the next round, the server's last one to the round that ends
    /// the game. It then reports its win and asks to close (with pay-to-replay on, once the host
    /// offered the game again and the replay was not bought).
    /// </summary>
    public class MiniGamePlugin : IBonusGamePlugin
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly int _subGameId;
        private readonly PluginFactory _factory;
        private readonly GameService _gameService;

        private Game _game;
        private IContentManager _commonContentManager;
        private IContentManager _contentManager;
        private IRequestFacade _requestFacade;
        private Rectangle _coordinateSystem;
        private PluginFeatures _features;
        private MiniGameEngine _engine;
        private long _totalWin;
        private bool _closed;

        public MiniGamePlugin(int subGameId, StartParams startParams, PluginFactory factory, GameService gameService)
        {
            _subGameId = subGameId;
            StartParams = startParams;
            _factory = factory;
            _gameService = gameService;
        }

        public event EventHandler<CloseRequestEventArgs> CloseRequest = delegate { };
        public event EventHandler<CountChangedEventArgs> PointsChanged = delegate { };
        public event EventHandler<CountChangedEventArgs> ExperienceChanged = delegate { };
        public event EventHandler<CountChangedEventArgs> ExperienceMultiplierChanged = delegate { };
        public event EventHandler<BonusGameShareEventArgs> ShareBonusGame = delegate { };
        public event EventHandler<PayToPlayBonusGameEventArgs> PayToPlayBonusGame = delegate { };

        public int SubGameId
        {
            get { return _subGameId; }
        }

        public SceneObject Scene { get; private set; }

        public SceneObject LoadingScene { get; private set; }

        public ISocialService SocialService { get; set; }

        /// <summary>
        /// The bonus game the slot won: which one, on what bet, restored or new.
        /// </summary>
        public StartParams StartParams { get; private set; }

        /// <summary>
        /// The bonus game's win so far.
        /// </summary>
        public long TotalWin
        {
            get { return _totalWin; }
        }

        public Task CreateAsync(Game game, IContentManager commonContentManager, SceneObject contestPanel, PluginFeatures features,
            CancellationToken cancellationToken, IRequestFacade requestFacade)
        {
            Create(game, commonContentManager, contestPanel, features, requestFacade, VideoSlotPlugin.CoordinateSystem);
            return Task.FromResult(true);
        }

        /// <summary>
        /// What the game is played with: the game, the common content its machine's falls back to,
        /// the server and where to lay the rounds out.
        /// </summary>
        public void Create(Game game, IContentManager commonContentManager, SceneObject contestPanel, PluginFeatures features,
            IRequestFacade requestFacade, Rectangle coordinateSystem)
        {
            _game = game;
            _commonContentManager = commonContentManager;
            _requestFacade = requestFacade;
            _coordinateSystem = coordinateSystem;
            _features = features;
        }

        public void CreateLoadingScreen(Game game, IContentManager commonContentManager)
        {
            LoadingScene = new SceneObject(game, commonContentManager);
        }

        public void DestroyLoadingScreen()
        {
            if (LoadingScene != null)
            {
                LoadingScene.Dispose();
                LoadingScene = null;
            }
        }

        /// <summary>
        /// Reads the game and loads its first round. Blocks until the round's start script ran, so
        /// it is called off the game thread.
        /// </summary>
        public void Load(CancellationToken cancellationToken)
        {
            _contentManager = _factory.CreateContentManager(_subGameId, _game, _commonContentManager);
            MiniGameConfiguration configuration;
            using (var stream = _contentManager.OpenStream(PluginFactory.BonusGameFile))
            {
                if (stream == null)
                    throw new FileNotFoundException("the machine's package has no " + PluginFactory.BonusGameFile);
                configuration = new XmlMiniGameConfigurationReader(stream).Read();
            }
            cancellationToken.ThrowIfCancellationRequested();

            Scene = new SceneObject(_game, _contentManager);
            _engine = new MiniGameEngine(Scene, configuration, new MiniGameFade(_game), new MiniGameCommonService(_coordinateSystem),
                new MiniGameResourceManager(_game, _contentManager));
            _engine.OnUserSelection += OnUserSelection;
            _engine.OnGameEnded += OnGameEnded;
            _engine.LoadRound(new NextRoundMessage(0, new RoundMessage()));
        }

        public void Start()
        {
            _engine.Start(new NextRoundMessage(0, new RoundMessage()));
        }

        public void Pause(bool pause)
        {
            _engine.Pause(pause);
        }

        public void Stop()
        {
            _engine.Stop();
        }

        public void Unload()
        {
        }

        public void Destroy()
        {
            if (_engine != null)
            {
                _engine.OnUserSelection -= OnUserSelection;
                _engine.OnGameEnded -= OnGameEnded;
                _engine.Dispose();
                _engine = null;
            }
            if (Scene != null)
            {
                Scene.Dispose();
                Scene = null;
            }
            DestroyLoadingScreen();
        }

        /// <summary>
        /// Back leaves the game unfinished; the server keeps it for the slot to restore.
        /// </summary>
        public bool OnNavigateBack()
        {
            Close();
            return true;
        }

        public void ActivateCheat()
        {
        }

        public void WillBeDestroyed()
        {
            _closed = true;
        }

        /// <summary>
        /// The pick goes to the server; its win plays, then the next round, or the game's last round
        /// once the server paid the game out.
        /// </summary>
        private async void OnUserSelection(object sender, SelectionEventArgs e)
        {
            try
            {
                var result = await _requestFacade.CallAndRepeatWhileFails(() => _gameService.PickBonusAsync(_subGameId));
                if (_engine == null)
                    return;
                _totalWin = result.totalWin;
                _engine.ProceedMessage(new RoundMessage(MessageResult.Win) { TotalWin = (int)result.totalWin, SelectionArgs = e });
                var next = result.finished ? _engine.LastRoundIndex : Math.Min(_engine.CurrentRoundIndex + 1, _engine.LastRoundIndex - 1);
                _engine.ProceedMessage(new NextRoundMessage(next, new RoundMessage()));
            }
            catch (OperationCanceledException)
            {
                Log.Warn("Bonus game pick of machine {0} given up", _subGameId);
                Close(true);
            }
        }

        /// <summary>
        /// With pay-to-replay on, the host first offers the game again (its win, bet, machine and
        /// start) and shows the game's end when the replay is not bought; else the end shows now.
        /// </summary>
        private void OnGameEnded(object sender, IGameMessage e)
        {
            Action finish = () => Finish(e.IsShare);
            if (_features != null && _features.IsPayToReplayBonusEnabled)
                PayToPlayBonusGame(this, new PayToPlayBonusGameEventArgs
                {
                    WinAmount = _totalWin, InitialBet = StartParams.Bet, SubGameId = _subGameId, StartParams = StartParams, ShowFinishPopup = finish
                });
            else
                finish();
        }

        /// <summary>
        /// The game's win goes to the player, shared when the player asked to and sharing is on, and
        /// the game closes.
        /// </summary>
        private void Finish(bool share)
        {
            PointsChanged(this, new CountChangedEventArgs(_totalWin, false));
            if (share && _totalWin > 0 && SocialService != null && SocialService.IsSharingEnabled())
                ShareBonusGame(this, new BonusGameShareEventArgs(_totalWin, _subGameId));
            Close();
        }

        private void Close(bool force = false)
        {
            if (_closed)
                return;
            _closed = true;
            CloseRequest(this, new CloseRequestEventArgs(force));
        }
    }
}
