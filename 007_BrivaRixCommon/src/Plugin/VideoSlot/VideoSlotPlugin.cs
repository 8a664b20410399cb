using System;
using System.Threading;
using System.Threading.Tasks;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using BrivaRix.Common.Stages.Slot;
using Plugin.Common;
using Plugin.Common.Minigame;
using Plugin.Common.Slot;
using Plugin.Common.Slot.Events;
using Plugin.Common.VideoSlot;
using Plugin.MiniGame;
using ReelsEngine;
using ReelsEngine.BaseGame;
using Slots.Common;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Lobby;

namespace Plugin.VideoSlot
{
    /// <summary>
    /// A machine's slot game as a plugin a plugin stage hosts: the stage keeps the coins and
    /// experience from what the plugin reports, plays the bonus games the slot asks for and tells
    /// the slot when they are over.
    /// </summary>
    public class VideoSlotPlugin : ISlotPlugin, IListener<OnBonus>, IListener<OutOfCoinsPopup>
    {
        private readonly int _subGameId;
        private readonly PluginFactory _factory;
        private readonly GameService _gameService;
        private readonly GameSession _gameSession;

        private GraphicsSlotGame<BaseReelsGame> _slot;
        private Awaiter<bool> _bonusAwaiter;
        private bool _loaded;

        public VideoSlotPlugin(int subGameId, PluginFactory factory, GameService gameService, GameSession gameSession)
        {
            _subGameId = subGameId;
            _factory = factory;
            _gameService = gameService;
            _gameSession = gameSession;
        }

        /// <summary>
        /// Where the slots are laid out, as the host sets it for every plugin.
        /// </summary>
        public static Rectangle CoordinateSystem { get; private set; }

        public static bool IsIPad { get; private set; }

        public static bool NeedFixPosition { get; private set; }

        public static void SetCoordinateSystem(Rectangle coordinateSystem, bool isIPad, bool needFixPosition)
        {
            CoordinateSystem = coordinateSystem;
            IsIPad = isIPad;
            NeedFixPosition = needFixPosition;
        }

        public event EventHandler<CloseRequestEventArgs> CloseRequest = delegate { };
        public event EventHandler<CountChangedEventArgs> PointsChanged = delegate { };
        public event EventHandler<CountChangedEventArgs> ExperienceChanged = delegate { };
        public event EventHandler<CountChangedEventArgs> ExperienceMultiplierChanged = delegate { };
        public event EventHandler<MiniGameEventArgs> StartBonusGameRequest = delegate { };
        public event EventHandler<BuyCoinsEventArgs> BuyCoinsHandler = delegate { };
        public event EventHandler<FreeSpinsEventArgs> FreeSpinsPopupClosed = delegate { };
        public event EventHandler<GiftsFreeSpinsEventArgs> GiftsPopupObtained = delegate { };
        public event EventHandler<ScatterEventArgs> ScatterPopupClosed = delegate { };
        public event Action<ExtraWinType, LevelChangedEventArgs> ExtraWinGained = delegate { };
        public event Action FreeXpBigWinReceived = delegate { };
        public event Action SpinPressed = delegate { };
        public event Action<Awaiter<bool>, LevelChangedEventArgs> LevelChanged;

        public int SubGameId
        {
            get { return _subGameId; }
        }

        public SceneObject Scene
        {
            get { return _slot; }
        }

        public SceneObject LoadingScene { get; private set; }

        public ISocialService SocialService { get; set; }

        public Task CreateAsync(Game game, IContentManager commonContentManager, SceneObject contestPanel, PluginFeatures features,
            CancellationToken cancellationToken, IRequestFacade requestFacade)
        {
            _slot = new GraphicsSlotGame<BaseReelsGame>(game, _factory.CreateContentManager(_subGameId, game, commonContentManager),
                _subGameId, config => new BaseReelsGame(config), _gameService, _gameSession, requestFacade, () => CoordinateSystem)
            {
                KeepsCoins = false
            };
            _slot.SetParametrs(features);
            if (contestPanel != null)
                _slot.AddChild(contestPanel);
            _slot.Spin += OnSpin;
            _slot.BetPlaced += OnBetPlaced;
            _slot.PointsChanged += OnWin;
            _slot.ExtraWinGained += OnExtraWinGained;
            _slot.FreeXpBigWinReceived += OnFreeXpBigWinReceived;
            _slot.LevelChanged += OnLevelChanged;
            return Task.FromResult(true);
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
        /// Starts the machine the first time; later (back from a bonus game) builds again what
        /// the host took off the screen. Runs off the game thread.
        /// </summary>
        public void Load(CancellationToken cancellationToken)
        {
            if (_loaded)
            {
                _slot.Game.Marshal(_slot.InitializeResourceComponents);
                return;
            }
            _slot.InitializeAsync(cancellationToken).GetAwaiter().GetResult();
            _loaded = true;
        }

        public void Start()
        {
            SlotEventModel.Aggregator.AddListener(this);
        }

        public void Pause(bool pause)
        {
            _slot.Active = !pause;
        }

        public void Stop()
        {
            SlotEventModel.Aggregator.RemoveListener(this);
        }

        public void Unload()
        {
        }

        public void Destroy()
        {
            SlotEventModel.Aggregator.RemoveListener(this);
            if (_slot != null)
            {
                _slot.Deinitialize();
                _slot.Dispose();
            }
            DestroyLoadingScreen();
        }

        /// <summary>
        /// Back is the host's: the slot has nothing of its own to close.
        /// </summary>
        public bool OnNavigateBack()
        {
            return false;
        }

        public void ActivateCheat()
        {
        }

        /// <summary>
        /// The bonus game is over; the slot goes on from it.
        /// </summary>
        public void MinigameFinished()
        {
            var awaiter = _bonusAwaiter;
            _bonusAwaiter = null;
            if (awaiter != null)
                awaiter.Release();
        }

        /// <summary>
        /// A bonus game the machine left unfinished is asked of the host again.
        /// </summary>
        public async Task<StartParams> TryRestoreBonusGame()
        {
            var startParams = await _slot.TryRestoreBonusGame();
            if (startParams != null)
                StartBonusGameRequest(this, new MiniGameEventArgs(startParams));
            return startParams;
        }

        /// <summary>
        /// A bonus game's win shows on the slot (the host already counted it).
        /// </summary>
        public void OnBonusWin(int win)
        {
            _slot.ShowWin(win);
        }

        /// <summary>
        /// The host's coins popup closed; the slot spins again when the player taps it.
        /// </summary>
        public void PopupOnClose()
        {
        }

        public void Handle(OnBonus message)
        {
            message.Awaiter.AddRef();
            _bonusAwaiter = message.Awaiter;
            StartBonusGameRequest(this, new MiniGameEventArgs(message.StartParams));
        }

        public void Handle(OutOfCoinsPopup message)
        {
            var args = new BuyCoinsEventArgs();
            if (message.Action != null)
                args.FixBetEvent = (sender, e) => message.Action();
            BuyCoinsHandler(this, args);
        }

        private void OnSpin()
        {
            SpinPressed();
        }

        private void OnBetPlaced(long bet)
        {
            PointsChanged(this, new CountChangedEventArgs(-bet, false));
            ExperienceChanged(this, new CountChangedEventArgs(bet, false));
        }

        private void OnWin(long win)
        {
            PointsChanged(this, new CountChangedEventArgs(win, false));
        }

        /// <summary>
        /// The host names a big win crit and a mega win maw.
        /// </summary>
        private void OnExtraWinGained(Awaiter awaiter, ExtraWinType winType, LevelChangedEventArgs e)
        {
            ExtraWinGained(winType == ExtraWinType.BigWin ? ExtraWinType.CritWin : winType == ExtraWinType.MegaWin ? ExtraWinType.MawWin : winType, e);
        }

        private void OnFreeXpBigWinReceived(Awaiter awaiter)
        {
            FreeXpBigWinReceived();
        }

        private void OnLevelChanged(Awaiter<bool> awaiter, LevelChangedEventArgs e)
        {
            var levelChanged = LevelChanged;
            if (levelChanged != null)
                levelChanged(awaiter, e);
            else
                awaiter.Release();
        }
    }
}
