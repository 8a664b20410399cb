using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Stages.Slot;
using Evtero;
using Evtero.Content;
using Evtero.Graphics;
using Evtero.Scene;
using Evtero.SceneV2;
using Evtero.SceneV2.Resource;
using Evtero.SceneV2.Widgets;
using NLog;
using Plugin.Common.Slot.Events;
using Plugin.Common.Slot.Events.AutoSpinEvents;
using Plugin.Common.Slot.Events.ExtraWinEvents;
using Plugin.Common.Slot.Events.PaytableEvents;
using Plugin.Common.Slot.Events.SlotEvents;
using Plugin.MiniGame;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.SlotBehavior;
using ReelsEngine.EventArgs;
using ReelsEngine.EventArgs.Win;
using ReelsEngine.Lines;
using ReelsEngine.ReelsSceneObjects;
using ServiceStack.Text;
using Slots.Common;
using Slots.Common.Lobby;
using Slots.Common.Plugin.Model;

namespace Plugin.Common.Slot
{
    /// <summary>
    /// A slot machine on the reels engine, drawn from its package: the scene (slot/scene.object),
    /// the reels (slot/config.json) and the line outlines. It starts the machine on the server, then
    /// builds the reel engine on the symbols the server started it on, drives the game logic and the
    /// reels each frame, spins through GameService at the chosen bet and keeps the player's coins,
    /// and tells the host what happens through its events and the slot's message channel.
    /// </summary>
    public class GraphicsSlotGame<T> : SceneObject where T : BaseReelsGame
    {
        public const string SceneFile = "slot/scene.object";
        public const string ConfigFile = "slot/config.json";
        private const string RootId = "slot";
        private const string LineTexture = "slot/line.pvr";
        private const string AnimationName = "win";
        private const float LineWidth = 4f;
        private const long AutoSpins = 10;

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly int _gameSubTypeId;
        private readonly Func<IGameConfig, T> _createGame;
        private readonly GameService _gameService;
        private readonly GameSession _gameSession;
        private readonly IRequestFacade _requestFacade;
        private readonly Func<Rectangle> _coordinateSystem;
        private readonly ResponseConverter _responseConverter;

        private PluginFeatures _features = new PluginFeatures();
        private SlotConfig _config;
        private StartGameResult _start;
        private SpinResult _lastSpin;
        private SpinResponse _lastResponse;
        private GameEnvironment _environment;
        private SceneObject _scene;
        private Button _spinButton;
        private Button _paytableButton;
        private Button _autoButton;
        private bool _autoSpinning;

        public GraphicsSlotGame(Game game, IContentManager slotContentManager, int gameSubTypeId, Func<IGameConfig, T> createGame,
            GameService gameService, GameSession gameSession, IRequestFacade requestFacade, Func<Rectangle> coordinateSystem)
            : base(game, slotContentManager)
        {
            _gameSubTypeId = gameSubTypeId;
            _createGame = createGame;
            _gameService = gameService;
            _gameSession = gameSession;
            _requestFacade = requestFacade;
            _coordinateSystem = coordinateSystem;

            var providers = new ProviderFactory();
            providers.Register<StartGameResult, StartGameResponse>(new StartGameResultProvider());
            providers.Register<SpinResult, SpinResponse>(new SpinResultProvider());
            _responseConverter = new ResponseConverter(providers);

            ResponseWrapper = new ResponseWrapper();
            SlotState = new SlotState(ResponseWrapper);
        }

        public event Action Spin = delegate { };

        /// <summary>
        /// The bet a spin took, as the reels start.
        /// </summary>
        public event Action<long> BetPlaced = delegate { };

        /// <summary>
        /// The coins a spin won, once its reels stopped.
        /// </summary>
        public event Action<long> PointsChanged = delegate { };

        public event Action<Awaiter, ExtraWinType, Plugin.LevelChangedEventArgs> ExtraWinGained = delegate { };

        /// <summary>
        /// A level reached; its handler lets the awaiter go once (the slot waits until then).
        /// </summary>
        public event Action<Awaiter<bool>, Plugin.LevelChangedEventArgs> LevelChanged;

        public event Action<Awaiter> FreeXpBigWinReceived = delegate { };

        public int GameSubTypeId
        {
            get { return _gameSubTypeId; }
        }

        public IContentManager SlotContentManager
        {
            get { return ContentManager; }
        }

        public T ReelsGame { get; private set; }

        public ResponseWrapper ResponseWrapper { get; private set; }

        public SlotState SlotState { get; private set; }

        /// <summary>
        /// The slot's own scene, where what plays along with it is put.
        /// </summary>
        public SceneObject Tickable
        {
            get { return _scene; }
        }

        public int ContestPanelWidth { get; set; }

        public long Bet { get; private set; }

        /// <summary>
        /// Whether the server asks to rate the app after the last spin.
        /// </summary>
        public RateStatus RateStatus
        {
            get { return _lastSpin != null ? _lastSpin.rateStatus : RateStatus.None; }
        }

        /// <summary>
        /// Whether the slot keeps the player's coins and experience on the game session itself (a
        /// host that keeps them from BetPlaced and PointsChanged turns it off).
        /// </summary>
        public bool KeepsCoins { get; set; } = true;

        /// <summary>
        /// Set by the host; the slot calls it once it is built and before it starts, so the host's
        /// listeners hear all it sends.
        /// </summary>
        public Action RegisterListeners { get; set; }

        public bool SetFreeSpinMode
        {
            set { ResponseWrapper.CurrentSpinsState = value ? SpinsState.FreeSpins : SpinsState.SimpleSpins; }
        }

        public void SetParametrs(PluginFeatures features)
        {
            _features = features;
        }

        public Preloader GetPreloader()
        {
            return new Preloader(Game, ContentManager);
        }

        /// <summary>
        /// Runs off the game thread: reads the machine's config, starts the machine on the server,
        /// then builds the slot on the game thread and starts it.
        /// </summary>
        public async Task InitializeAsync(CancellationToken cancellationToken)
        {
            using (var stream = ContentManager.OpenStream(ConfigFile))
            {
                if (stream == null)
                    throw new FileNotFoundException("the machine's package has no " + ConfigFile);
                using (var reader = new StreamReader(stream))
                    _config = JsonSerializer.DeserializeFromString<SlotConfig>(reader.ReadToEnd());
            }

            _start = await _requestFacade.CallAndRepeatWhileFails(() => _gameService.StartGameAsync(_gameSubTypeId), cancellationToken);
            cancellationToken.ThrowIfCancellationRequested();
            _gameSession.SetCoins(_start.balance);
            Bet = _start.bet;

            ReelsGame = _createGame(_config);
            ReelsGame.DoSpinRequestAsync = SpinRequestAsync;
            Subscribe();

            Game.Marshal(() =>
            {
                BuildResources(_start.reels, _start.viewReels);
                Fit(_scene);
                if (RegisterListeners != null)
                    RegisterListeners();
                var start = _responseConverter.Convert<StartGameResult, StartGameResponse>(_start);
                _lastResponse = start.SpinResponse;
                ReelsGame.StartGame(_environment, start);
            });
        }

        /// <summary>
        /// Builds again what ClearScreen took (the scene, the reels on the symbols they last
        /// showed), started where the game stands: back at its regular spins; the slot stays where
        /// it was laid out as it started.
        /// </summary>
        public void InitializeResourceComponents()
        {
            if (_environment != null || _start == null)
                return;
            var view = _lastSpin != null ? _lastSpin.viewReels : _start.viewReels;
            var rows = new List<List<int>>();
            for (int row = 0; row < _config.rows; row++)
            {
                var line = new List<int>();
                foreach (var reel in view)
                    line.Add(reel[row]);
                rows.Add(line);
            }
            BuildResources(rows, view);
            ReelsGame.StartGame(_environment, new StartGameResponse
            {
                InitialReels = rows,
                ViewReels = view,
                SpinResponse = new SpinResponse { ViewReels = view, WinLines = new List<Line>() }
            });
            if (KeepsCoins)
                RefreshBalance();
        }

        /// <summary>
        /// What a bonus game paid on the server meanwhile comes to the balance.
        /// </summary>
        private async void RefreshBalance()
        {
            try
            {
                var start = await _requestFacade.CallAndRepeatWhileFails(() => _gameService.StartGameAsync(_gameSubTypeId));
                _gameSession.SetCoins(start.balance);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Shows a win on the slot's win counter, when its scene has one.
        /// </summary>
        public void ShowWin(long amount)
        {
            var counter = _scene != null ? _scene.FindById<TextSceneObject>("win") : null;
            if (counter != null)
                counter.Text = amount.ToString();
        }

        /// <summary>
        /// The scene and reels are let go (the host disposes them while a bonus game is shown); the
        /// game stops being driven until they are built again.
        /// </summary>
        public void DeinitializeResourceComponents()
        {
            if (_spinButton != null)
                _spinButton.Clicked -= OnSpinClicked;
            if (_paytableButton != null)
                _paytableButton.Clicked -= OnPaytableClicked;
            if (_autoButton != null)
                _autoButton.Clicked -= OnAutoClicked;
            if (_scene != null)
                RemoveChild(_scene, ComponentRemoveMode.Dispose);
            _environment = null;
            _scene = null;
        }

        public override void Deinitialize()
        {
            base.Deinitialize();
            DeinitializeResourceComponents();
        }

        /// <summary>
        /// The host disposes the slot with the screen's children while a bonus game shows and puts
        /// it back after (SlotStage's ClearScreen): only its scene and reels are let go; what the
        /// host put on it (the contest panel, the host's to dispose) stays on it as it was.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            DeinitializeResourceComponents();
        }

        /// <summary>
        /// The free spins indicator (the scene's, when it has one) moves aside for the contest panel.
        /// </summary>
        public void FixFreeSpinIndicatorPosition(Vector2D offset)
        {
            var indicator = _scene != null ? _scene.FindById<SceneObject>("freespins_indicator") : null;
            if (indicator != null)
                indicator.Model.Position += offset;
        }

        public SceneObject GetFreeSpinsBackground()
        {
            return _scene != null ? _scene.FindById<SceneObject>("freespins_bg") : null;
        }

        public void FreeSpinsEnded()
        {
            ResponseWrapper.CurrentSpinsState = SpinsState.SimpleSpins;
        }

        public void GiftSpinStarted()
        {
            ResponseWrapper.CurrentSpinsState = SpinsState.FreeSpins;
        }

        /// <summary>
        /// A bonus game the server still owes on this machine, to be played again; null when none.
        /// </summary>
        public async Task<StartParams> TryRestoreBonusGame()
        {
            var start = await _requestFacade.CallAndRepeatWhileFails(() => _gameService.StartGameAsync(_gameSubTypeId));
            if (start.bonus == null)
                return null;
            return new StartParams { MiniGameId = start.bonus.miniGameId, Bet = start.bonus.bet, IsRestored = true };
        }

        /// <summary>
        /// A spin at the bet, when the reels stand still and the coins cover it.
        /// </summary>
        public void DoSpin()
        {
            if (IsIdle())
                SpinIfCoinsCoverBet();
        }

        /// <summary>
        /// A spin at the bet, when the coins cover it; whether it started.
        /// </summary>
        private bool SpinIfCoinsCoverBet()
        {
            if (!CoinsCoverBet())
                return false;
            Spin();
            ReelsGame.DoSpin();
            return true;
        }

        private bool IsIdle()
        {
            return _environment != null && ReelsStates.ActiveStateIs(_environment.GameLogic, ReelsStates.Idle);
        }

        /// <summary>
        /// Whether the player's coins cover the bet; with too few the host is asked to sell some.
        /// </summary>
        private bool CoinsCoverBet()
        {
            if (_gameSession.CurrentCoins >= Bet)
                return true;
            var awaiter = new Awaiter();
            awaiter.AddRef();
            SlotEventModel.Aggregator.SendMessage(new OutOfCoinsPopup(awaiter, null));
            awaiter.Release();
            return false;
        }

        protected override void UpdateSelf(GameTime time)
        {
            base.UpdateSelf(time);
            var environment = _environment;
            if (environment != null)
            {
                environment.GameLogic.Update(time);
                environment.ReelEngine.Update(time);
            }
        }

        /// <summary>
        /// The scene, its reels with their symbols and lines, the logic and the plans that move them.
        /// </summary>
        private void BuildResources(List<List<int>> initialReels, List<List<int>> viewReels)
        {
            var builder = new SceneBuilder(Game, ContentManager);
            _scene = builder.BuildSceneObject<SceneObject>(RootId, ContentManager.Load<SceneResource>(SceneFile));

            var icons = _scene.FindById<SceneObject>("icons");
            icons.Hidden = true;
            var sounds = _scene.FindById<SceneObject>("sounds") ?? new SceneObject(Game, ContentManager);
            var iconModel = new DefaultIconModel(icons, sounds, new DefaultIconNameConvention("icon", "anim"),
                new List<IconDescr>(), AnimationName);

            var symbolSize = new Vector2D(_config.symbolWidth, _config.symbolHeight);
            var reelsConfig = new DefaultReelsConfig(new Vector2D(_config.reels * symbolSize.X, _config.rows * symbolSize.Y),
                symbolSize, _config.reels, _config.rows);
            var enumerator = new DefaultIconEnumerator(_config.reels, new InternalReelsConfig(reelsConfig).LineCount);
            enumerator.SetInitialReels(initialReels);
            enumerator.SetSpinedReels(Positions(_config.strips));

            var reels = _scene.FindById<SceneObject>("reels");
            var iconsLayer = new IconsSceneObject(Game, ContentManager);
            var animLayer = new IconsSceneObject(Game, ContentManager);
            var linesLayer = new LinesSceneObject(Game, ContentManager, LineTexture);
            reels.AddChild(iconsLayer);
            reels.AddChild(animLayer);
            reels.AddChild(linesLayer);

            var lineModel = new DefaultLineModel(ContentManager.Load<PolylineSheet>("slot/lines.lines"),
                ContentManager.Load<PolylineSheet>("slot/symbols.lines"), ContentManager.Load<PolylineSheet>("slot/reels.lines"), LineWidth);
            var silence = new DefaultReelSoundModel(Sound("sound_stop"), Sound("sound_spin"), Sound("sound_win"),
                new List<BaseSoundSceneObject>(), Sound("sound_speedup"));

            var engine = new ReelEngine(Game, iconsLayer, animLayer, iconModel, reelsConfig, enumerator);
            var environment = new GameEnvironment(Game, Game)
            {
                ReelEngine = engine,
                GameLogic = new BaseGameLogic(Game),
                IconEnumerator = enumerator,
                ReelConfig = reelsConfig,
                IconRenderObject = iconsLayer,
                AnimIconRenderObject = animLayer,
                IconModel = iconModel,
                LineRenderObject = linesLayer,
                LineModel = lineModel,
                AnimationName = AnimationName,
                AnticipatorActivator = new List<IReelAnimationActivator>(),
                RegularSpinSoundModel = silence,
                FreeSpinSoundModel = silence,
                ResponseConverter = _responseConverter,
                BehaviorDescriptionProvider = new SlotBehaviorDescriptionProvider
                {
                    RegularSpinBehaviorDescription = SlotBehaviorDescription.RegularSpinExpandingWild,
                    FreeSpinBehaviorDescription = SlotBehaviorDescription.FreeSpinExpandingWild,
                    ReSpinBehaviorDescription = SlotBehaviorDescription.ReSpinExpandingWild,
                    AutoSpinBehaviorDescription = SlotBehaviorDescription.AutoSpinExpandingWild,
                    ScatterBehaviorDescription = SlotBehaviorDescription.Scatter,
                    BonusBehaviorDescription = SlotBehaviorDescription.Bonus
                }
            };
            environment.AbstractActionPlanBuilder = new BaseActionPlanBuilder(engine, lineModel, linesLayer, AnimationName,
                environment.AnticipatorActivator, null, null, new List<IconDescr>(), new BaseWildEnumerator(_config.rows));

            _spinButton = _scene.FindById<Button>("spin");
            _spinButton.Clicked += OnSpinClicked;
            _paytableButton = _scene.FindById<Button>("paytable");
            if (_paytableButton != null)
                _paytableButton.Clicked += OnPaytableClicked;
            _autoButton = _scene.FindById<Button>("auto");
            if (_autoButton != null)
            {
                _autoButton.Visible = _features.IsAutoSpinEnabled;
                _autoButton.Clicked += OnAutoClicked;
            }

            AddChild(_scene);
            _environment = environment;
        }

        /// <summary>
        /// The scene centred in the coordinate system the factory has as the slot starts, scaled
        /// down to fit it whole.
        /// </summary>
        private void Fit(SceneObject scene)
        {
            var area = _coordinateSystem();
            var size = scene.Model.Size;
            Model.Size = size;
            if (size.Width <= 0 || size.Height <= 0)
                return;
            var scale = Math.Min(1f, Math.Min(area.Width / (float)size.Width, area.Height / (float)size.Height));
            Model.Scale = new Vector2D(scale, scale);
            Model.Position = new Vector2D(area.X + (area.Width - size.Width * scale) / 2, area.Y + (area.Height - size.Height * scale) / 2);
        }

        /// <summary>
        /// The strips by position: [reel][position] read as [position][reel].
        /// </summary>
        private static List<List<int>> Positions(int[][] strips)
        {
            var positions = new List<List<int>>();
            for (int position = 0; position < strips.Min(strip => strip.Length); position++)
                positions.Add(strips.Select(strip => strip[position]).ToList());
            return positions;
        }

        private BaseSoundSceneObject Sound(string id)
        {
            return _scene.FindById<BaseSoundSceneObject>(id)
                   ?? new BaseSoundSceneObject(Game, ContentManager, null, ComponentLifeMode.Manual) { Id = id };
        }

        /// <summary>
        /// SPIN spins, or stops the auto spins running.
        /// </summary>
        private void OnSpinClicked()
        {
            if (_autoSpinning)
                ReelsGame.StopAutoSpin();
            else
                DoSpin();
        }

        /// <summary>
        /// AUTO: the slot spins by itself, AutoSpins times, when a spin may start.
        /// </summary>
        private void OnAutoClicked()
        {
            if (IsIdle() && CoinsCoverBet())
                ReelsGame.StartAutoSpin(AutoSpins);
        }

        /// <summary>
        /// The reels ask for each auto spin: a spin at the bet while the coins cover it, else the
        /// auto spins stop.
        /// </summary>
        private void OnAutoSpin(long left)
        {
            if (!SpinIfCoinsCoverBet())
                ReelsGame.StopAutoSpin();
        }

        private void OnPaytableClicked()
        {
            SlotEventModel.Aggregator.SendMessage(new PaytablePressed());
        }

        /// <summary>
        /// Asks the server to spin at the bet; the bet leaves the balance as the reels start. A call
        /// the host gave up on leaves the reels waiting (the host then leaves the slot).
        /// </summary>
        private async Task<SpinResponse> SpinRequestAsync()
        {
            try
            {
                var bet = Bet;
                _lastSpin = await _requestFacade.CallAndRepeatWhileFails(() => _gameService.SpinAsync(_gameSubTypeId, bet));
                if (KeepsCoins)
                {
                    _gameSession.AddToCoins(-_lastSpin.bet);
                    _gameSession.CurrentExperience = _lastSpin.experience;
                }
                BetPlaced(_lastSpin.bet);
                return _lastResponse = _responseConverter.Convert<SpinResult, SpinResponse>(_lastSpin);
            }
            catch (OperationCanceledException)
            {
                return null;
            }
        }

        private void Subscribe()
        {
            ReelsGame.EnterSlot += Let;
            ReelsGame.EndSpin += OnEndSpin;
            ReelsGame.OnUpdateBalance += OnUpdateBalance;
            ReelsGame.Bonus += OnBonus;
            ReelsGame.BonusRecovery += OnBonusRecovery;
            ReelsGame.IsGiftFreeSpinsGained += OnIsGiftFreeSpinsGained;
            ReelsGame.StartFreeSpins += OnStartFreeSpins;
            ReelsGame.EndFreeSpins += OnEndFreeSpins;
            ReelsGame.FreeSpinRecovery += OnFreeSpinRecovery;
            ReelsGame.OnUpdateFreeSpinCount += OnUpdateFreeSpinCount;
            ReelsGame.ReSpinStart += OnReSpinStart;
            ReelsGame.LastReSpin += OnLastReSpin;
            ReelsGame.StartScatter += OnStartScatter;
            ReelsGame.AutoSpinsStarted += OnAutoSpinsStarted;
            ReelsGame.AutoSpin += OnAutoSpin;
            ReelsGame.AutoSpinsFinished += OnAutoSpinsFinished;
        }

        /// <summary>
        /// Nothing to show: the awaiter is let go at once.
        /// </summary>
        private static void Let(Awaiter awaiter)
        {
            awaiter.AddRef();
            awaiter.Release();
        }

        /// <summary>
        /// The slot's messages are sent with a reference of the slot's own, so the awaiter ends when
        /// every listener that took one let it go, and at once when none did.
        /// </summary>
        private static void Send<TMessage>(Awaiter awaiter, TMessage message)
        {
            awaiter.AddRef();
            SlotEventModel.Aggregator.SendMessage(message);
            awaiter.Release();
        }

        private void OnUpdateBalance(long win, double freeSpinsAmount)
        {
            if (KeepsCoins)
                _gameSession.AddToCoinsFromSlot(win);
            ShowWin(win);
            PointsChanged(win);
        }

        /// <summary>
        /// After the reels stopped: the outstanding win the server named, then a level reached,
        /// each shown before the slot goes on, with the rate status the server gave.
        /// </summary>
        private async void OnEndSpin(Awaiter<bool> awaiter)
        {
            awaiter.AddRef();
            try
            {
                var spin = _lastSpin;
                if (spin == null)
                    return;
                var args = new Plugin.LevelChangedEventArgs(spin.levelRewards, spin.rateStatus);
                ExtraWinType winType;
                if (spin.winType != null && Enum.TryParse(spin.winType, out winType) && IsShown(winType))
                {
                    var shown = new Awaiter();
                    shown.AddRef();
                    ShowExtraWin(shown, winType, args);
                    shown.Release();
                    await shown;
                }
                var levelChanged = LevelChanged;
                if (spin.levelRewards != null && levelChanged != null)
                {
                    var level = new Awaiter<bool>();
                    level.AddRef();
                    levelChanged(level, args);
                    await level;
                }
            }
            finally
            {
                awaiter.Release();
            }
        }

        private bool IsShown(ExtraWinType winType)
        {
            return winType == ExtraWinType.BigWin && _features.IsBigWinEnabled
                   || winType == ExtraWinType.MegaWin && _features.IsMegaWinEnabled
                   || winType == ExtraWinType.FivekWin && _features.IsFiveOfKindEnabled;
        }

        /// <summary>
        /// Five of a kind in a row shows on the slot's channel as such, or as the machine's N of a
        /// kind when its line is shorter, and to the host. A big or mega win shows in the machine's
        /// own scene, from the state of the win's name, when its config names one (the machine's
        /// listener lets the awaiter go), else the host shows it; the host checks for free double
        /// experience.
        /// </summary>
        private void ShowExtraWin(Awaiter shown, ExtraWinType winType, Plugin.LevelChangedEventArgs args)
        {
            if (winType == ExtraWinType.FivekWin)
            {
                var inRow = _lastSpin.winLines.Where(line => line.lineIndex > 0).Select(line => line.iconsIndexes.Count).DefaultIfEmpty().Max();
                if (inRow >= 5)
                    Send(shown, new FiveOfKinde(shown));
                else
                    Send(shown, new NKindeInRow(shown, inRow));
                ExtraWinGained(shown, winType, args);
                return;
            }
            if (_config.customWin != null)
            {
                shown.AddRef();
                SlotEventModel.Aggregator.SendMessage(new CustomExtraWin(shown, _config.customWin, winType.ToString()));
            }
            else
                ExtraWinGained(shown, winType, args);
            FreeXpBigWinReceived(shown);
        }

        private void OnBonus()
        {
            PlayBonus(new StartParams { MiniGameId = _lastSpin.miniGameId, Bet = _lastSpin.bet });
        }

        private void OnBonusRecovery()
        {
            PlayBonus(new StartParams { MiniGameId = _start.bonus.miniGameId, Bet = _start.bonus.bet, IsRestored = true });
        }

        /// <summary>
        /// The host plays the bonus game; the slot goes on from it once the host let the awaiter go.
        /// </summary>
        private async void PlayBonus(StartParams startParams)
        {
            var logic = _environment.GameLogic;
            var awaiter = new Awaiter<bool>();
            Send(awaiter, new OnBonus(awaiter, startParams));
            await awaiter;
            ReelsStates.GoTo(logic, ReelsStates.NextProcess);
        }

        /// <summary>
        /// The reels ask before each spin; the host hears of it only when the last spin (or the
        /// start) began a gift's spins, how many (it takes the message for a gain and turns free spin
        /// mode on).
        /// </summary>
        private void OnIsGiftFreeSpinsGained(FreeSpins.IsGiftFreeSpins message)
        {
            var gift = _lastResponse != null ? _lastResponse.FreeSpins : null;
            if (gift != null && gift.IsBegin && gift.IsGift)
            {
                ResponseWrapper.CountFreeSpinsStarted = gift.Count;
                Send(message.Awaiter, message);
            }
            else
                Let(message.Awaiter);
        }

        private void OnStartFreeSpins(FreeSpins.Start message)
        {
            ResponseWrapper.CurrentSpinsState = SpinsState.FreeSpins;
            SlotEventModel.Aggregator.SendMessage(message);
        }

        private void OnEndFreeSpins(FreeSpins.End message)
        {
            ShowFreeSpinsLeft(0);
            SlotEventModel.Aggregator.SendMessage(message);
        }

        private void OnUpdateFreeSpinCount(FreeSpins.UpdateCount message)
        {
            ShowFreeSpinsLeft(message.CurrentFreeSpins);
        }

        /// <summary>
        /// The free spins left show on the scene's indicator, when it has one, until they end.
        /// </summary>
        private void ShowFreeSpinsLeft(int left)
        {
            var indicator = _scene != null ? _scene.FindById<TextSceneObject>("freespins_indicator") : null;
            if (indicator != null)
                indicator.Text = left > 0 ? "FREE SPINS: " + left : "";
        }

        private void OnReSpinStart(ReSpins.Start message)
        {
            SlotEventModel.Aggregator.SendMessage(message);
        }

        private void OnLastReSpin(ReSpins.Last message)
        {
            SlotEventModel.Aggregator.SendMessage(message);
        }

        /// <summary>
        /// The scatter game: the host shows what the spin's scatter (its line 0) paid, on the
        /// scatter's symbol, and the slot goes on from it once the host let the awaiter go.
        /// </summary>
        private async void OnStartScatter(List<List<int>> viewReels)
        {
            var logic = _environment.GameLogic;
            var scatter = _lastResponse.WinLines.FirstOrDefault(line => line.LineIndex == 0);
            var icon = scatter != null ? scatter.IconsIndexes[0] : 0;
            SlotEventModel.Aggregator.SendMessage(new ScatterIsStarted());
            var awaiter = new Awaiter();
            Send(awaiter, new EndScatterGame(awaiter, scatter != null ? scatter.WinAmount : 0, viewReels[icon % _config.reels][icon / _config.reels]));
            await awaiter;
            SlotEventModel.Aggregator.SendMessage(new ScatterIsFinished());
            ReelsStates.GoTo(logic, ReelsStates.NextProcess);
        }

        private void OnFreeSpinRecovery(FreeSpins.Recovery message)
        {
            ResponseWrapper.CurrentSpinsState = SpinsState.FreeSpins;
            SlotEventModel.Aggregator.SendMessage(message);
        }

        private void OnAutoSpinsStarted(long count)
        {
            _autoSpinning = true;
            ResponseWrapper.CurrentSpinsState = SpinsState.AutoSpins;
            SlotEventModel.Aggregator.SendMessage(new Start());
        }

        private void OnAutoSpinsFinished(long count)
        {
            _autoSpinning = false;
            ResponseWrapper.CurrentSpinsState = SpinsState.SimpleSpins;
            SlotEventModel.Aggregator.SendMessage(new End());
        }
    }
}
