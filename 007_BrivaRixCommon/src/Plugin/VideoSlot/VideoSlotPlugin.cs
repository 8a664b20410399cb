using System;
using System.Threading;
using System.Threading.Tasks;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using BrivaRix.Common;
using BrivaRix.Common.Stages;
using BrivaRix.Common.Stages.Slot;
using Plugin.Common;
using Plugin.Common.Minigame;
using Plugin.Common.Slot;
using Plugin.Common.Slot.Events;
using Plugin.Common.VideoSlot;
using Plugin.MiniGame;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.EventArgs;
using ReelsEngine.EventArgs.Win;
using Slots.Common;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Lobby;
using Slots.Common.Plugin.Model;

namespace Plugin.VideoSlot
{
    /// <summary>
    /// A machine's slot game as a plugin a plugin stage hosts: the stage keeps the coins and
    /// experience from what the plugin reports, plays the bonus games the slot asks for and tells
    /// the slot when they are over. The slot's own popups (its free spins' start and end, its
    /// scatter's pay) come from its package over the host's screen, and the host hears when they
    /// closed; a gift's popup is the host's.
    /// </summary>
    public class VideoSlotPlugin : ISlotPlugin, IListener<OnBonus>, IListener<OutOfCoinsPopup>, IListener<FreeSpins.Start>,
        IListener<FreeSpins.End>, IListener<FreeSpins.IsGiftFreeSpins>, IListener<EndScatterGame>
    {
        private const string CloseButton = "close";

        private readonly int _subGameId;
        private readonly PluginFactory _factory;
        private readonly GameService _gameService;
        private readonly GameSession _gameSession;

        private GraphicsSlotGame<BaseReelsGame> _slot;
        private Awaiter<bool> _bonusAwaiter;
        private bool _loaded;
        private Button _closeButton;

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
                _subGameId, CreateReelsGame, _gameService, _gameSession, requestFacade, () => CoordinateSystem)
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

        /// <summary>
        /// The slot hears its messages, and its scene's close button (built again after a bonus
        /// game) asks the host to close it.
        /// </summary>
        public void Start()
        {
            SlotEventModel.Aggregator.AddListener(this);
            _closeButton = _slot.Tickable != null ? _slot.Tickable.FindById<Button>(CloseButton) : null;
            if (_closeButton != null)
                _closeButton.Clicked += OnCloseClicked;
        }

        public void Pause(bool pause)
        {
            _slot.Active = !pause;
        }

        public void Stop()
        {
            SlotEventModel.Aggregator.RemoveListener(this);
            if (_closeButton != null)
                _closeButton.Clicked -= OnCloseClicked;
            _closeButton = null;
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

        /// <summary>
        /// The free spins' start popup; the spins begin once the player started them.
        /// </summary>
        public async void Handle(FreeSpins.Start message)
        {
            try
            {
                var popup = await Screens.StartFreeSpinsPopup(_slot.SlotContentManager);
                popup.Init(message.FreeSpinsAmount, message.CurrentFreeSpins);
                await ShowPopup(popup);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                message.Awaiter.Release();
            }
        }

        /// <summary>
        /// The free spins' end popup with their total; once closed, the slot is back at its regular
        /// spins and the host hears whether the player shares it.
        /// </summary>
        public async void Handle(FreeSpins.End message)
        {
            var share = false;
            try
            {
                var popup = await Screens.EndFreeSpinsPopup(_slot.SlotContentManager);
                popup.Init(message.WinAmount, message.TotalFreeSpins);
                share = await ShowPopup(popup);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                _slot.FreeSpinsEnded();
                message.Awaiter.Release();
            }
            FreeSpinsPopupClosed(this, new FreeSpinsEventArgs { Share = share, RateStatus = _slot.RateStatus });
        }

        /// <summary>
        /// A gift's spins began: the host shows its popup (how many, and whether they play now, in
        /// auto spins).
        /// </summary>
        public void Handle(FreeSpins.IsGiftFreeSpins message)
        {
            var wrapper = _slot.ResponseWrapper;
            GiftsPopupObtained(this, new GiftsFreeSpinsEventArgs(wrapper.CountFreeSpinsStarted, wrapper.CurrentSpinsState == SpinsState.AutoSpins));
        }

        /// <summary>
        /// The scatter's pay popup; once closed, the slot goes on and the host hears its win, on
        /// which machine and symbol, and whether the player shares it.
        /// </summary>
        public async void Handle(EndScatterGame message)
        {
            message.Awaiter.AddRef();
            var share = false;
            try
            {
                var popup = await Screens.EndScatterPopup(_slot.SlotContentManager);
                popup.Init(message.TotalWin);
                share = await ShowPopup(popup);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                message.Awaiter.Release();
            }
            ScatterPopupClosed(this, new ScatterEventArgs { WinAmount = message.TotalWin, GameId = _subGameId, IconId = message.IconId, Share = share });
        }

        private static ScreenFactory Screens
        {
            get { return BrivaRix.Common.Static.Get<ScreenFactory>(); }
        }

        /// <summary>
        /// One of the slot's popups over the host's screen until the player closes it; what the
        /// player chose.
        /// </summary>
        private static async Task<bool> ShowPopup(BrivaRix.Common.Screens.Popups.Popup<bool> popup)
        {
            try
            {
                return await BrivaRix.Common.Static.Get<StageManager>().CurrentStage.Screen.ShowNormal(popup, CancellationToken.None, 0.35f, Mode.Add);
            }
            finally
            {
                popup.Dispose();
            }
        }

        /// <summary>
        /// The machine's reels, as the factory makes them; a change of the
        /// experience multiplier (double XP bought or ended) reaches the host.
        /// </summary>
        private BaseReelsGame CreateReelsGame(IGameConfig config)
        {
            var game = SlotGameFactory.CreateReelsGame(config);
            game.ExperienceMultiplierChanged += OnExperienceMultiplierChanged;
            return game;
        }

        private void OnExperienceMultiplierChanged(double multiplier)
        {
            ExperienceMultiplierChanged(this, new CountChangedEventArgs(multiplier, false));
        }

        private void OnCloseClicked()
        {
            CloseRequest(this, new CloseRequestEventArgs(false));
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
