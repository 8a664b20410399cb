/*
 * Runs the top bar screen: it loads its scene, looks up its child objects by id, and turns button
 * taps into events that outside code subscribes to. Visual changes are made by posting named
 * states to each object's state machine. The settings menu and the info panel never stay open
 * together, because opening one closes the other. While either is open, the panel is registered
 * with the navigation stack service and a full-screen touch hook is added, so a tap outside or a
 * back navigation closes it. Level progress, info texts, the double XP timer and the sale
 * countdown all read the GameSession stored by Initialize, so Initialize must run before any of
 * them.
 */
using System;
using System.Linq;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens.Popups.TotalRewardSocial;
using BrivaRix.Common.Utils;
using Evtero;
using Evtero.Content;
using Evtero.Events;
using Evtero.Input;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using ServiceStack.Text;
using Slots.Common;
using Slots.Common.Navigation;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens
{
    public class TopPanel : Screen, ITopPanel
    {
        #region States

        /// <summary>
        /// State names posted to the right (menu) button, so its look follows whether the settings
        /// menu is open.
        /// </summary>
        private static class MenuButtonState
        {
            internal static readonly FastString Closed = FastString.Make("up");
            internal static readonly FastString Opened = FastString.Make("up2");
        }

        /// <summary>
        /// Closed hides the menu. SetMenuItemsVisibility picks one of the four open states from
        /// inbox and tutorial visibility and stores it in _openState. ToggleSettings posts that
        /// stored state when the menu opens.
        /// </summary>
        private static class MenuState
        {
            internal static readonly FastString Closed = FastString.Make("hide_menu");
            internal static readonly FastString Open = FastString.Make("show_inbox_off");
            internal static readonly FastString OpenInbox = FastString.Make("show");
            internal static readonly FastString OpenTutorial = FastString.Make("show_inbox_off_tutorial_on");
            internal static readonly FastString OpenTutorialInbox = FastString.Make("show_tutorial_on");
        }

        /// <summary>
        /// Size variants for the info panel, chosen by UpdateInfoPanelVisibility from the widest
        /// text line. Medium and Long have double XP variants used while double XP is activated.
        /// Little has none, so it is never chosen while activated.
        /// </summary>
        private static class InfoState
        {
            internal static readonly FastString Closed = FastString.Make("hide");
            internal static readonly FastString Little = FastString.Make("little");
            internal static readonly FastString LittleDoubleXp = FastString.Make("little_double_on");
            internal static readonly FastString Medium = FastString.Make("medium");
            internal static readonly FastString MediumDoubleXp = FastString.Make("medium_double_on");
            internal static readonly FastString Long = FastString.Make("long");
            internal static readonly FastString LongDoubleXp = FastString.Make("long_double_on");
        }

        /// <summary>
        /// Left button looks chosen by SwitchToState: Rewards or Trs in the lobby, Back in the
        /// golden room lobby, BackToLobby inside a plugin.
        /// </summary>
        private static class LeftButtonState
        {
            internal static readonly FastString Rewards = FastString.Make("up");
            internal static readonly FastString Trs = FastString.Make("upSocial");
            internal static readonly FastString BackToLobby = FastString.Make("up2");
            internal static readonly FastString Back = FastString.Make("up3");
        }

        /// <summary>
        /// Posted to the experience mode object from the availability flag in UpdateDoubleXpState.
        /// </summary>
        private static class DoubleXpState
        {
            internal static readonly FastString On = FastString.Make("double_xp_on");
            internal static readonly FastString Off = FastString.Make("double_xp_off");
        }

        /// <summary>
        /// Disabled is posted while double XP is activated. BuyDoubleXpBtnOnClicked still checks
        /// _doubleXpActivated to decide what a click does.
        /// </summary>
        private static class DoubleXpButtonState
        {
            internal static readonly FastString Enabled = FastString.Make("up");
            internal static readonly FastString Disabled = FastString.Make("dis");
        }

        private static class DoubleXpProgressState
        {
            internal static readonly FastString Double = FastString.Make("double");
            internal static readonly FastString Default = FastString.Make("default");
        }

        private static class CoinsAnimationState
        {
            internal static readonly FastString Visible = FastString.Make("visibleTrue");
            internal static readonly FastString Hidden = FastString.Make("hide");
        }

        /// <summary>
        /// Narrow is used while the sale button is shown, Wide otherwise. The MGAP pair replaces
        /// both when the MiniGameAfterPurchase feature is enabled.
        /// </summary>
        private static class BuyButtonState
        {
            internal static readonly FastString Wide = FastString.Make("up");
            internal static readonly FastString Narrow = FastString.Make("up2");
            internal static readonly FastString WideMGAP = FastString.Make("up4");
            internal static readonly FastString NarrowMGAP = FastString.Make("up3");
        }

        private static class SaleButtonState
        {
            internal static readonly FastString Show = FastString.Make("up");
            internal static readonly FastString Hide = FastString.Make("hide");
        }

        /// <summary>
        /// Screen context passed to SwitchToState. It sets the left button's look and whether that
        /// button raises BackClick or RewardsClick.
        /// </summary>
        public enum State
        {
            Lobby,
            Plugin,
            LobbyGoldenRoom
        }

        #endregion
        /// <summary>
        /// ToggleSettings and ToggleInfo register this panel when one of them opens and unregister
        /// it when it closes. Each toggle does exactly one of the two, so registrations stay paired
        /// with open panels.
        /// </summary>
        private readonly NavigationStackService _navigationStackService;

        /// <summary>
        /// At most one of these two flags is true, because each toggle first closes the other
        /// panel. Several decisions read them: ClosePanels, UpdateInbox, InstallTouchHook and
        /// TouchHookOnTouch.
        /// </summary>
        private bool _menuShown;
        private bool _infoShown;
        /// <summary>
        /// First mask objects inside the double-off and double-on progress bars. UpdateExperience
        /// scales both by the same fraction, so whichever bar is visible shows the same progress.
        /// </summary>
        private MaskSceneObject _progress;
        private MaskSceneObject _progress2;
        private GameSession _gameSession;
        /// <summary>
        /// Changes what the double XP button does (toggle info instead of buy) and which info panel
        /// size variant is picked.
        /// </summary>
        private bool _doubleXpActivated;
        /// <summary>
        /// Last sale visibility posted. UpdatePersonalOfferState only posts on a change, so a first
        /// call with false posts nothing and the buttons keep their scene defaults.
        /// </summary>
        private bool _saleShown;
        /// <summary>
        /// Created lazily the first time a panel opens, then reused. It is only added to or removed
        /// from the scene afterwards.
        /// </summary>
        private SceneObject _touchHook;
        /// <summary>
        /// Kept so ToggleSettings can move the unread badge between the menu and the top bar
        /// without being told the count again.
        /// </summary>
        private int _messageCount;
        /// <summary>
        /// Set by SwitchToState. When true, the left button raises BackClick instead of closing
        /// panels and raising RewardsClick.
        /// </summary>
        private bool _isInPlugin;
        /// <summary>
        /// Posted as-is by ToggleSettings when the menu opens, so SetMenuItemsVisibility should be
        /// called before the menu is first opened.
        /// </summary>
        private FastString _openState;
        private readonly Countdown _saleCountdown;

        /// <summary>
        /// Each private event starts with an empty handler, so raising it needs no null check even
        /// with no outside subscribers. The public accessors below only add and remove, so only
        /// this class can raise them.
        /// </summary>
        private event Action rewardsClick = () =>
        {
        };

        private event Action backClick = () =>
        {
        };

        private event Action optionsClick = () =>
        {
        };

        private event Action aboutClick = () =>
        {
        };

        private event Action rateUsClick = () =>
        {
        };

        private event Action buyCoinsClick = () =>
        {
        };

        private event Action personalOfferClick = () =>
        {
        };

        private event Action buyDoubleXpClick = () =>
        {
        };

        private event Action inboxClick = () =>
        {
        };

        private event Action coinsClick = () =>
        {
        };

        private event Action tutorialClick = () =>
        {
        };

        public event Action RewardsClick
        {
            add { rewardsClick += value; }
            remove { rewardsClick -= value; }
        }

        public event Action BackClick
        {
            add { backClick += value; }
            remove { backClick -= value; }
        }

        public event Action OptionsClick
        {
            add { optionsClick += value; }
            remove { optionsClick -= value; }
        }

        public event Action AboutClick
        {
            add { aboutClick += value; }
            remove { aboutClick -= value; }
        }

        public event Action RateUsClick
        {
            add { rateUsClick += value; }
            remove { rateUsClick -= value; }
        }

        public event Action BuyCoinsClick
        {
            add { buyCoinsClick += value; }
            remove { buyCoinsClick -= value; }
        }

        public event Action PersonalOfferClick
        {
            add { personalOfferClick += value; }
            remove { personalOfferClick -= value; }
        }

        public event Action BuyDoubleXpClick
        {
            add { buyDoubleXpClick += value; }
            remove { buyDoubleXpClick -= value; }
        }

        public event Action InboxClick
        {
            add { inboxClick += value; }
            remove { inboxClick -= value; }
        }

        public event Action CoinsClick
        {
            add { coinsClick += value; }
            remove { coinsClick -= value; }
        }

        public event Action TutorialClick
        {
            add { tutorialClick += value; }
            remove { tutorialClick -= value; }
        }

        /// <summary>
        /// The base screen receives the scene folder and a scene file name pattern made
        /// aspect-specific by Static.DeviceScreen. Scene lookups happen later, in
        /// InitializeComponents.
        /// </summary>
        public TopPanel(NavigationStackService navigationStackService, IHierarchicContentManager contentManager, FeaturesChecker.FeaturesChecker featureChecker)
            : base("Panels/Top", Static.DeviceScreen.CreateAspectSpecificName("scene{0}.object"), contentManager)
        {
            _navigationStackService = navigationStackService;
            // The countdown reads the session's offer end time on each update, so _gameSession
            // must be set through Initialize before UpdateSaleTime is called. The format shows
            // hours, minutes and seconds, e.g. 01:05:09.
            _saleCountdown = new Countdown(() => _gameSession.PersonalOfferEndTime - DateTime.Now,
                t => { _saleTimeText.Text = string.Format("{0:hh\\:mm\\:ss}", t); }, () => { _saleTimeText.Text = string.Empty; });
            _featureChecker = featureChecker;
        }

        /// <summary>
        /// Returns this instance so ITopPanel users can treat the panel as a plain screen.
        /// </summary>
        public IScreen Screen
        {
            get { return this; }
        }

        /// <summary>
        /// Only one badge shows the count: the menu badge while the menu is open, the top bar badge
        /// otherwise; the other is set to 0. For example, with 3 unread and the menu closed, the
        /// top badge gets 3 and the menu badge 0.
        /// </summary>
        public void UpdateInbox(int unreadCount)
        {
            _messageCount = unreadCount;
            UIUtils.SetTipCount(_menuTipGifts, _menuNumberGifts, _menuShown ? unreadCount : 0);
            UIUtils.SetTipCount(_tipGifts, _numberGifts, _menuShown ? 0 : unreadCount);
        }

        /// <summary>
        /// The activated flag is stored before the info panel is resized, because the size choice
        /// reads it. When double XP is not available, the progress skin state is left as it was.
        /// Texts are refreshed only when activated, which also refreshes the timer line.
        /// </summary>
        public void UpdateDoubleXpState(bool available, bool activated)
        {
            _progresExperienceMode.PostStateMachineEvent(available ? DoubleXpState.On : DoubleXpState.Off);
            _doubleXPBtn.PostStateMachineEvent(activated ? DoubleXpButtonState.Disabled : DoubleXpButtonState.Enabled);
            _doubleXpActivated = activated;

            if (available)
            {
                _progresSkinExperienceDoubleOn.PostStateMachineEvent(activated ? DoubleXpProgressState.Double : DoubleXpProgressState.Default);
            }
            if (_infoShown)
            {
                UpdateInfoPanelVisibility();
                if (activated)
                {
                    UpdateInfoPanel();
                }
            }
        }

        /// <summary>
        /// Posts only when the requested visibility differs from _saleShown. The buy button
        /// switches width together with the sale button, using the MGAP variants when that feature
        /// is enabled.
        /// </summary>
        public void UpdatePersonalOfferState(bool show)
        {
            if (show != _saleShown)
            {
                _saleShown = show;
                if (_featureChecker.IsEnabled(FeatureType.MiniGameAfterPurchase))
                {                    
                    _buyBtn.PostStateMachineEvent(show ? BuyButtonState.NarrowMGAP : BuyButtonState.WideMGAP);
                }
                else
                {
                    _buyBtn.PostStateMachineEvent(show ? BuyButtonState.Narrow : BuyButtonState.Wide);
                }
                _saleBtn.PostStateMachineEvent(show ? SaleButtonState.Show : SaleButtonState.Hide);
            }
        }

        /// <summary>
        /// Only stores the state. The choice is: inbox and tutorial give OpenTutorialInbox, inbox
        /// only gives OpenInbox, tutorial only gives OpenTutorial, neither gives Open. An already
        /// open menu keeps its current state until it is toggled again.
        /// </summary>
        public void SetMenuItemsVisibility(bool inbox, bool tutorial)
        {
            if (inbox)
            {
                _openState = tutorial
                    ? MenuState.OpenTutorialInbox
                    : MenuState.OpenInbox;

                return;
            }

            _openState = tutorial
                ? MenuState.OpenTutorial
                : MenuState.Open;
        }

        /// <summary>
        /// Runs after the scene objects are found, so every field used here must have been set by
        /// InitializeComponents. The left button and coins text are not subscribed to the sound
        /// manager; RewardsBtnOnClicked plays the click sound itself.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            _soundManager.Subscribe(_optionsBtn);
            _soundManager.Subscribe(_aboutBtn);
            _soundManager.Subscribe(_rightBtn);
            _soundManager.Subscribe(_rateBtn);
            _soundManager.Subscribe(_buyBtn);
            _soundManager.Subscribe(_inboxBtn);
            _soundManager.Subscribe(_doubleXPBtn);
            _soundManager.Subscribe(_saleBtn);
            _soundManager.Subscribe(_tutorialBtn);

            // The menu item buttons raise their events directly and leave the menu open, unlike
            // the buy, sale and rate handlers, which close panels first.
            _optionsBtn.Clicked += () => optionsClick();
            _aboutBtn.Clicked += () => aboutClick();
            _tutorialBtn.Clicked += () => tutorialClick();
            _rightBtn.Clicked += ToggleSettings;
            _rateBtn.Clicked += RateBtnOnClicked;
            _buyBtn.Clicked += BuyBtnOnClicked;
            // With the feature on, the buy button starts in its wide MGAP look, matching what
            // UpdatePersonalOfferState posts while the sale is hidden.
            if (_featureChecker.IsEnabled(FeatureType.MiniGameAfterPurchase))
            {             
               _buyBtn.PostStateMachineEvent(BuyButtonState.WideMGAP);
            }
            _saleBtn.Clicked += SaleBtnOnClicked;
            _inboxBtn.Clicked += () => inboxClick();
            _doubleXPBtn.Clicked += BuyDoubleXpBtnOnClicked;

            // Both progress bars respond to touch by toggling the info panel, whichever of them
            // the double XP mode currently shows.
            _progresExperienceDoubleOn.IsTouchable = true;
            _progresExperienceDoubleOff.IsTouchable = true;
            _progresExperienceDoubleOn.Touch += (o, t) => ToggleInfo();
            _progresExperienceDoubleOff.Touch += (o, t) => ToggleInfo();

            // Indexing [0] requires each bar to contain at least one MaskSceneObject in the scene
            // file.
            _progress = _progresExperienceDoubleOff.FindByType<MaskSceneObject>()[0];
            _progress2 = _progresExperienceDoubleOn.FindByType<MaskSceneObject>()[0];

            // The total reward look starts at Bronze, the same default SwitchToTrsState uses for a
            // null status.
            _trsMod.PostStateMachineEvent(TotalRewardStatusToStateConverter.ToStateString(TotalRewardStatusType.Bronze));

            _leftBtn.Clicked += RewardsBtnOnClicked;
            // The touch area spans the coins model's full size from its origin. The release raises
            // CoinsClick without closing panels.
            _coins.TouchableArea = new Rectangle(0, 0, _coins.Model.Size.Width, _coins.Model.Size.Height);
            _coins.IsTouchable = true;
            _coins.TouchUp += (o, touch, arg3) => coinsClick();
        }

        /// <summary>
        /// Exposes the left button's model so outside code can read or position against it.
        /// </summary>
        public SceneObjectModel LeftButtonModel
        {
            get { return _leftBtn.Model; }
        }

        /// <summary>
        /// Inside a plugin the button acts as back: no sound and no panel closing. Otherwise the
        /// panels are closed before RewardsClick, so its handler sees no menu or info registered.
        /// </summary>
        private void RewardsBtnOnClicked()
        {
            if (_isInPlugin)
            {
                backClick();
                return;
            }
            _soundManager.PlayButtonClick();
            ClosePanels();
            rewardsClick();
        }

        /// <summary>
        /// Panels close first, so any open overlay and its navigation registration are gone before
        /// the purchase handler runs.
        /// </summary>
        private void BuyBtnOnClicked()
        {            
            ClosePanels();
            buyCoinsClick();
        }

        private void SaleBtnOnClicked()
        {
            ClosePanels();
            personalOfferClick();
        }

        /// <summary>
        /// Once double XP is active there is nothing to buy, so the button toggles the info panel
        /// instead, which shows the remaining time.
        /// </summary>
        private void BuyDoubleXpBtnOnClicked()
        {
            if (_doubleXpActivated)
            {
                ToggleInfo();
            }
            else
            {
                ClosePanels();
                buyDoubleXpClick();
            }
        }

        private void RateBtnOnClicked()
        {
            ClosePanels();
            rateUsClick();
        }

        /// <summary>
        /// Returns true when something was closed; back navigation and the touch hook use that.
        /// Since the two panels are never open together, at most one branch runs.
        /// </summary>
        private bool ClosePanels()
        {
            var closed = false;

            if (_infoShown)
            {
                ToggleInfo();
                closed = true;
            }
            if (_menuShown)
            {
                ToggleSettings();
                closed = true;
            }

            return closed;
        }

        public void StartBlink()
        {
            _animationCollect.PostStateMachineEvent(CoinsAnimationState.Visible);
        }

        public void StopBlink()
        {
            _animationCollect.PostStateMachineEvent(CoinsAnimationState.Hidden);
        }

        /// <summary>
        /// The light animation states are plain strings, unlike the FastString constants used
        /// elsewhere.
        /// </summary>
        public void EnableLeftButtonGlowEffect(bool enable)
        {
            _lightAnimation.PostStateMachineEvent(enable ? "on_light" : "off_light");
        }

        /// <summary>
        /// The text is a dollar sign followed by the value as formatted by ToCommaSeparatedString.
        /// </summary>
        public void UpdateCoins(long value)
        {
            _coins.Text = "$" + value.ToCommaSeparatedString();
        }

        /// <summary>
        /// Remaining XP is next level experience minus current, clamped at 0. For example, next
        /// 5000 and current 4200 show "800 XP". The level line shows level + 1, the level being
        /// worked toward. Free coins are left unchanged when UserBonusInfo is null.
        /// </summary>
        private void UpdateInfoPanel()
        {
            double xp = _gameSession.UserLevel.nextLevelExperience - _gameSession.CurrentExperience;
            if (xp < 0)
                xp = 0;

            _xP.Text = xp.ToCommaSeparatedString() + " XP";
            _level.Text = "LEVEL " + (_gameSession.UserLevel.level + 1).ToCommaSeparatedString();
            _levelupBonus.Text = _gameSession.UserLevel.nextLevelReward.ToCommaSeparatedString();
            _dailyBonus.Text = _gameSession.DailyBonusInfo.maxAmount.ToCommaSeparatedString();
            if (_gameSession.UserBonusInfo != null)
                _freeCoins.Text = _gameSession.UserBonusInfo.GetSpecialBonusValue().ToCommaSeparatedString();

            if (_doubleXpActivated)
            {
                UpdateDoubleXpTime();
            }
        }

        /// <summary>
        /// Does nothing while the info panel is hidden. A zero or negative remaining time clears
        /// the line. The TimeSpan "hh" format is the hours component, so a span of one day and two
        /// hours shows "02".
        /// </summary>
        public void UpdateDoubleXpTime()
        {
            if (_infoShown)
            {
                var timeLeft = _gameSession.DoubleXpEndTime - DateTime.Now;
                if (timeLeft.Ticks > 0)
                {
                    _xpModeText.Text = string.Format("DOUBLE XP MODE ENDS IN {0:hh\\:mm\\:ss}", timeLeft);
                }
                else
                {
                    _xpModeText.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Each call lets the countdown recompute from the session's offer end time. It must be
        /// called repeatedly for the sale text to tick.
        /// </summary>
        public void UpdateSaleTime()
        {
            _saleCountdown.Update();
        }

        /// <summary>
        /// Closes the info panel first, which keeps the one-panel rule. The registration change
        /// uses the old _menuShown value, before it flips. UpdateInbox then moves the badge to
        /// match the new menu state, and InstallTouchHook adds or removes the outside-tap catcher.
        /// </summary>
        private void ToggleSettings()
        {
            if (_infoShown)
            {
                ToggleInfo();
            }
            if (_menuShown)
            {
                _navigationStackService.UnregisterView(this);
            }
            else
            {
                _navigationStackService.RegisterView(this);
            }
            _menuShown = !_menuShown;
            _rightBtn.PostStateMachineEvent(_menuShown ? MenuButtonState.Opened : MenuButtonState.Closed);
            _menu.PostStateMachineEvent(_menuShown ? _openState : MenuState.Closed);
            UpdateInbox(_messageCount);
            InstallTouchHook();
        }

        /// <summary>
        /// Mirrors ToggleSettings. When opening, texts are filled before UpdateInfoPanelVisibility,
        /// so the size choice measures current text widths.
        /// </summary>
        private void ToggleInfo()
        {
            if (_menuShown)
            {
                ToggleSettings();
            }
            if (_infoShown)
            {
                _navigationStackService.UnregisterView(this);
            }
            else
            {
                _navigationStackService.RegisterView(this);
            }
            _infoShown = !_infoShown;
            if (_infoShown)
            {
                UpdateInfoPanel();
            }
            UpdateInfoPanelVisibility();
            InstallTouchHook();
        }

        /// <summary>
        /// While a panel is open, a touchable object covering the device coordinate system is added
        /// to the scene, with a draw order one below this panel's scene object. It is removed once
        /// both panels are closed but kept for reuse. Adding and removing are guarded by its
        /// Parent, so repeated calls do not add it twice.
        /// </summary>
        private void InstallTouchHook()
        {
            if (_menuShown || _infoShown)
            {
                if (_touchHook == null)
                {
                    _touchHook = new SceneObject(_sceneObject.Game, _sceneObject.ContentManager);
                    _touchHook.TouchableArea = _sceneObject.Game.Platform.GraphicsDevice.CoordinateSystem;
                    _touchHook.IsTouchable = true;
                    _touchHook.DrawOrder = _sceneObject.DrawOrder - 1;
                    _touchHook.TouchEvent += TouchHookOnTouch;
                }
                if (_touchHook.Parent == null)
                {
                    _scene.AddChild(_touchHook);
                }
            }
            else if (_touchHook.Parent != null)
            {
                _scene.RemoveChild(_touchHook);
            }
        }

        /// <summary>
        /// Move events are ignored, so dragging does not close panels. The open flag is captured
        /// before ClosePanels resets it. The touch is accepted only when something was actually
        /// closed, leaving other touches for the rest of the scene.
        /// </summary>
        private void TouchHookOnTouch(SceneObject sceneObject, AbstractTouchEvent touchEvent)
        {
            if (touchEvent is MoveEvent)
                return;

            var closed = _menuShown || _infoShown;
            ClosePanels();
            if (closed)
            {
                touchEvent.Accept();
            }
        }

        /// <summary>
        /// Consumes the back navigation only when it closed a panel. Otherwise it returns false so
        /// navigation can continue past this screen.
        /// </summary>
        public override bool OnNavigateBack()
        {
            if (ClosePanels())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stores the session that every later update reads, closes any open panel, then redraws
        /// progress and, if open, the info texts.
        /// </summary>
        public void Initialize(GameSession gameSession)
        {
            _gameSession = gameSession;
            ClosePanels();
            Redraw();
        }

        public void Redraw()
        {
            UpdateExperience();
            if (_infoShown)
            {
                UpdateInfoPanel();
            }
        }

        /// <summary>
        /// Progress is the fraction of the current level's XP range already earned. For example,
        /// prev 1000, next 2000 and current 1500 give 0.5. The clamp keeps it within 0..1, and only
        /// the mask's X scale changes while Y keeps its value.
        /// </summary>
        private void UpdateExperience()
        {
            _skill.Text = _gameSession.CurrentLevel.ToCommaSeparatedString();
            var progress = (float)(_gameSession.CurrentExperience - _gameSession.UserLevel.prevLevelExperience) /
                           (_gameSession.UserLevel.nextLevelExperience - _gameSession.UserLevel.prevLevelExperience);
            progress = MathHelper.Clamp(progress, 0f, 1f);

            _progress.MaskModel.Scale = new Vector2D((float)progress, _progress.MaskModel.Scale.Y);
            _progress2.MaskModel.Scale = new Vector2D((float)progress, _progress2.MaskModel.Scale.Y);
        }

        /// <summary>
        /// The Lobby look depends on _trsEnabled, so SetTrsEnabled should be called before
        /// switching to Lobby for the choice to take effect.
        /// </summary>
        public void SwitchToState(State state)
        {
            switch (state)
            {
                case State.Lobby:
                    _isInPlugin = false;
                    _leftBtn.PostStateMachineEvent(_trsEnabled ? LeftButtonState.Trs : LeftButtonState.Rewards);
                    break;
                case State.LobbyGoldenRoom:
                    _isInPlugin = false;
                    _leftBtn.PostStateMachineEvent(LeftButtonState.Back);
                    break;
                case State.Plugin:
                    _isInPlugin = true;
                    _leftBtn.PostStateMachineEvent(LeftButtonState.BackToLobby);
                    break;
            }
        }

        /// <summary>
        /// The widest of four info texts is scaled by 1136/854 and compared with 110 and 160. For
        /// example, a max width of 90 scales to about 119.7, which gives Medium (or MediumDoubleXp
        /// when activated). While activated, a width under 110 also lands in the Medium branch,
        /// since Little has no double XP variant.
        /// </summary>
        public void UpdateInfoPanelVisibility()
        {
            if (_infoShown)
            {
                var widths = new[] { _xP.TextLineRenderer.TextSize.Width, _levelupBonus.TextLineRenderer.TextSize.Width, _dailyBonus.TextLineRenderer.TextSize.Width, _freeCoins.TextLineRenderer.TextSize.Width };
                var maxW = widths.Max();
                var scale = 1136 / 854.0;
                var scaledMaxWidth = maxW * scale;
                if (scaledMaxWidth < 110 && !_doubleXpActivated)
                {
                    _info.PostStateMachineEvent(InfoState.Little);
                }
                else
                {
                    if (scaledMaxWidth < 160)
                    {
                        if (_doubleXpActivated)
                        {
                            _info.PostStateMachineEvent(InfoState.MediumDoubleXp);
                        }
                        else
                        {
                            _info.PostStateMachineEvent(InfoState.Medium);
                        }

                    }
                    else
                    {
                        if (_doubleXpActivated)
                        {
                            _info.PostStateMachineEvent(InfoState.LongDoubleXp);
                        }
                        else
                        {
                            _info.PostStateMachineEvent(InfoState.Long);
                        }
                    }
                }
            }
            else
            {
                _info.PostStateMachineEvent(InfoState.Closed);
            }
        }

        #region TOTAL REWARD SOCIAL

        /// <summary>
        /// Read only by SwitchToState for the lobby left button look. Changing it does not repost
        /// the current state.
        /// </summary>
        private bool _trsEnabled = false;

        public void SetTrsEnabled(bool isFeatureEnabled)
        {
            _trsEnabled = isFeatureEnabled;
        }

        /// <summary>
        /// A null status falls back to Bronze, the same look set in OnInitialized.
        /// </summary>
        public void SwitchToTrsState(TotalRewardStatusType? currentStatus)
        {
            if (currentStatus != null)
            {
                _trsMod.PostStateMachineEvent(TotalRewardStatusToStateConverter.ToStateString(currentStatus.Value));
            }
            else
            {
                _trsMod.PostStateMachineEvent(TotalRewardStatusToStateConverter.ToStateString(TotalRewardStatusType.Bronze));
            }
        }

        #endregion

        #region Scene Components

        /// <summary>
        /// Filled by InitializeComponents from the scene tree; none are set anywhere else.
        /// </summary>
        private Button _optionsBtn;
        private Button _aboutBtn;
        private Button _tutorialBtn;
        private Button _rateBtn;
        private Button _inboxBtn;
        private Button _rightBtn;
        private Button _leftBtn;
        private Button _buyBtn;
        private Button _saleBtn;
        private TextSceneObject _saleTimeText;
        private Button _doubleXPBtn;

        #endregion Scene Components

        private SceneObject _info;
        private SceneObject _panel;
        private SceneObject _lightAnimation;
        private TextSceneObject _level;
        private TextSceneObject _levelupBonus;
        private TextSceneObject _dailyBonus;
        private TextSceneObject _freeCoins;
        private TextSceneObject _xpModeText;
        private TextSceneObject _xP;
        private TextSceneObject _coins;
        private TextSceneObject _skill;
        private SceneObject _menu;
        private SceneObject _menuObj;
        private SceneObject _menuTipGifts;
        private SceneObject _tipGifts;
        private SceneObject _gifts;
        private SceneObject _menuGifts;
        private SceneObject _animationCollect;
        private TextSceneObject _menuNumberGifts;
        private TextSceneObject _numberGifts;
        private SceneObject _progresExperienceMode;
        private SceneObject _progresExperienceDoubleOff;
        private SceneObject _progresExperienceDoubleOn;
        private SceneObject _progresSkinExperienceDoubleOff;
        private SceneObject _progresSkinExperienceDoubleOn;
        private SceneObject _trsMod;
        private FeaturesChecker.FeaturesChecker _featureChecker;

        /// <summary>
        /// Looks up every scene object by id, searching under the parent that holds it. Both badge
        /// trees contain children named "Gifts" and "NumberGifts", and scoping each search to its
        /// own parent is what keeps the menu badge and top badge apart.
        /// </summary>
        protected override void InitializeComponents()
        {
            _coins = _sceneObject.FindById<TextSceneObject>(FastString.Make("Coins"));
            _skill = _sceneObject.FindById<TextSceneObject>(FastString.Make("Skill"));
            _menu = _sceneObject.FindById<SceneObject>(FastString.Make("Menu"));
            // Menu item buttons and the menu badge live under MenuObj inside Menu, not directly
            // under the root.
            _menuObj = _menu.FindById<SceneObject>(FastString.Make("MenuObj"));
            _menuTipGifts = _menuObj.FindById<SceneObject>(FastString.Make("MenuTipGifts"));
            _menuGifts = _menuTipGifts.FindById<SceneObject>(FastString.Make("Gifts"));
            _tipGifts = _sceneObject.FindById<SceneObject>(FastString.Make("TipGifts"));
            _gifts = _tipGifts.FindById<SceneObject>(FastString.Make("Gifts"));
            _numberGifts = _gifts.FindById<TextSceneObject>(FastString.Make("NumberGifts"));
            _menuNumberGifts = _menuGifts.FindById<TextSceneObject>(FastString.Make("NumberGifts"));
            _optionsBtn = _menuObj.FindById<Button>(FastString.Make("OptionsBtn"));
            _aboutBtn = _menuObj.FindById<Button>(FastString.Make("AboutBtn"));
            _rateBtn = _menuObj.FindById<Button>(FastString.Make("RateBtn"));
            _inboxBtn = _menuObj.FindById<Button>(FastString.Make("InboxBtn"));
            _tutorialBtn = _menuObj.FindById<Button>(FastString.Make("TutorialBtn"));
            _info = _sceneObject.FindById<SceneObject>(FastString.Make("Info"));
            _panel = _info.FindById<SceneObject>(FastString.Make("Panel"));
            _level = _panel.FindById<TextSceneObject>(FastString.Make("Level"));
            _levelupBonus = _panel.FindById<TextSceneObject>(FastString.Make("LevelupBonus"));
            _dailyBonus = _panel.FindById<TextSceneObject>(FastString.Make("DailyBonus"));
            _freeCoins = _panel.FindById<TextSceneObject>(FastString.Make("FreeCoins"));
            _xpModeText = _panel.FindById<TextSceneObject>(FastString.Make("XpModeText"));
            _xP = _panel.FindById<TextSceneObject>(FastString.Make("XP"));
            _rightBtn = _sceneObject.FindById<Button>(FastString.Make("RightBtn"));
            _animationCollect = _sceneObject.FindById<SceneObject>(FastString.Make("AnimationCollect"));
            _leftBtn = _sceneObject.FindById<Button>(FastString.Make("LeftBtn"));
            _lightAnimation = _sceneObject.FindById<SceneObject>(FastString.Make("LightAnimation"));
            _buyBtn = _sceneObject.FindById<Button>(FastString.Make("BuyBtn"));
            _saleBtn = _sceneObject.FindById<Button>(FastString.Make("SaleBtn"));
            // The sale time text sits inside the sale button, so it shows and hides with it.
            _saleTimeText = _saleBtn.FindById<TextSceneObject>(FastString.Make("SaleTimeText"));

            _progresExperienceMode = _sceneObject.FindById<SceneObject>(FastString.Make("ProgresExperienceMode"));
            _progresExperienceDoubleOff = _progresExperienceMode.FindById<SceneObject>(FastString.Make("ProgresExperienceDoubleOff"));
            _progresSkinExperienceDoubleOff = _progresExperienceDoubleOff.FindById<SceneObject>(FastString.Make("ProgresSkin"));
            _progresExperienceDoubleOn = _progresExperienceMode.FindById<SceneObject>(FastString.Make("ProgresExperienceDoubleOn"));
            _progresSkinExperienceDoubleOn = _progresExperienceDoubleOn.FindById<SceneObject>(FastString.Make("ProgresSkin"));
            // The double XP button sits inside the double-on progress bar, not under the root.
            _doubleXPBtn = _progresExperienceDoubleOn.FindById<Button>(FastString.Make("DoubleXPBtn"));
            // The total reward marker is a child of the left button; its look is set by
            // OnInitialized and SwitchToTrsState.
            _trsMod = _leftBtn.FindById<SceneObject>(FastString.Make("TrsMod"));
        }
    }
}
