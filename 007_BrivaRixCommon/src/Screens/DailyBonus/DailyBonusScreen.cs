/*
 * Runs a daily-bonus wheel screen: it fills the wheel sectors from a server segment list, spins
 * and stops the wheel on the won segment, and then shows a score bar. InitializeComponents looks
 * up the named scene objects, and OnInitialized wires their clicks. Show labels the sectors and,
 * after a short intro, makes the spin button touchable. A spin click starts a RotationController
 * that the owner's Update calls advance, and raises SpinBtnClicked. FinishWithSegment stops on the
 * given segment and shows the totals. Collecting raises BonusCollected with the share choice.
 * Dispose sets _isCanceled, which pending async steps check before touching the scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Stages.Lobby.DailyBonus;
using BrivaRix.Common.Utils;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using NLog;
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.UserInfo;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.DailyBonus
{
    /// <summary>
    /// Binds the screen to the same scene path that SceneFolder and SceneName pass to the base
    /// constructor, shared through ScreenConstructor.SharedCM.
    /// </summary>
    [SceneResource("DailyBonus/BonusWheel/scene.object", ScreenConstructor.SharedCM)]
    public class DailyBonusScreen : Screen
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// SceneFolder and SceneName together must match the path in the SceneResource attribute,
        /// since the first constructor loads the scene from them.
        /// </summary>
        private const string SceneFolder = "DailyBonus/BonusWheel";
        private const string SceneName = "scene.object";

        /// <summary>
        /// State names posted to the friends bonus object: FRIENDS_TEXT_STATE when a friends count
        /// is known (zero or more), FRIENDS_BTN_STATE when the count is -1.
        /// </summary>
        private const string FRIENDS_TEXT_STATE = "F_txt";
        private const string FRIENDS_BTN_STATE = "F_btn";
        private const string HOUSE_BONUS_STATE = "houseBonus";
        /// <summary>
        /// A stop request that arrives earlier than this after the spin began is held back. For
        /// example, a result 1.5 s after the click waits a further 3.5 s before the wheel starts to
        /// stop.
        /// </summary>
        private readonly TimeSpan _minimumRotationDuration = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Starts as an empty lambda so that it can be invoked with no null check. Outside code
        /// never holds this lambda, so removing handlers can't leave the field null.
        /// </summary>
        private System.Action<bool> bonusCollected = (param1) => {}; 

        /// <summary>
        /// Lock-free subscription: the handler list is rebuilt and swapped in with CompareExchange.
        /// The bool passed to handlers is the share checkbox's Down state at collect time.
        /// </summary>
        public event System.Action<bool> BonusCollected
        {
            add
            {
                System.Action<bool> action;
                System.Action<bool> action2 = this.bonusCollected;
                do
                {
                    action = action2;
                    System.Action<bool> objB = (System.Action<bool>) Delegate.Combine(action, value);
                    // CompareExchange returns the field's current value. If another thread changed
                    // it after the read, that value differs from action and the loop retries on
                    // the newer list, so no concurrent subscription is lost.
                    action2 = Interlocked.CompareExchange<System.Action<bool>>(ref this.bonusCollected, objB, action);
                }
                while (!ReferenceEquals(action2, action));
            }
            remove
            {
                System.Action<bool> action;
                System.Action<bool> action2 = this.bonusCollected;
                do
                {
                    action = action2;
                    // Delegate.Remove returns the list unchanged when value was never added, so
                    // removing an unknown handler is a no-op.
                    System.Action<bool> objB = (System.Action<bool>) Delegate.Remove(action, value);
                    action2 = Interlocked.CompareExchange<System.Action<bool>>(ref this.bonusCollected, objB, action);
                }
                while (!ReferenceEquals(action2, action));
            }
        }

        /// <summary>
        /// Raised from OnNavigateBack. The screen doesn't close itself, so subscribers decide what
        /// cancel does.
        /// </summary>
        private System.Action canceled = () => {};

        /// <summary>
        /// Same compare-and-swap subscription loop as BonusCollected.
        /// </summary>
        public event System.Action Canceled
        {
            add
            {
                System.Action left;
                System.Action right = this.canceled;
                do
                {
                    left = right;
                    System.Action value2 = (System.Action) Delegate.Combine(left, value);
                    right = Interlocked.CompareExchange(ref this.canceled, value2, left);
                }
                while (!ReferenceEquals(right, left));
            }
            remove
            {
                System.Action left;
                System.Action right = this.canceled;
                do
                {
                    left = right;
                    System.Action value2 = (System.Action) Delegate.Remove(left, value);
                    right = Interlocked.CompareExchange(ref this.canceled, value2, left);
                }
                while (!ReferenceEquals(right, left));
            }
        }

        
        /// <summary>
        /// Raised at the end of OnSpinButtonClicked, after the rotation has started and the spin
        /// animations are posted.
        /// </summary>
        private System.Action spinBtnClicked = () => {}; 

        /// <summary>
        /// Same compare-and-swap subscription loop as BonusCollected.
        /// </summary>
        public event System.Action SpinBtnClicked
        {
            add
            {
                System.Action left;
                System.Action right = this.spinBtnClicked;
                do
                {
                    left = right;
                    System.Action value2 = (System.Action) Delegate.Combine(left, value);
                    right = Interlocked.CompareExchange(ref this.spinBtnClicked, value2, left);
                }
                while (!ReferenceEquals(right, left));
            }
            remove
            {
                System.Action left;
                System.Action right = this.spinBtnClicked;
                do
                {
                    left = right;
                    System.Action value2 = (System.Action) Delegate.Remove(left, value);
                    right = Interlocked.CompareExchange(ref this.spinBtnClicked, value2, left);
                }
                while (!ReferenceEquals(right, left));
            }
        }

        
        /// <summary>
        /// ShowScoreBar attaches the delegate value held here at that moment to the get-more
        /// button. Handlers added to GetMoreBtnClicked afterwards are not reached by that button's
        /// clicks.
        /// </summary>
        private System.Action getMoreBtnClicked = () => {}; 

        /// <summary>
        /// Same compare-and-swap subscription loop as BonusCollected.
        /// </summary>
        public event System.Action GetMoreBtnClicked
        {
            add
            {
                System.Action left;
                System.Action right = this.getMoreBtnClicked;
                do
                {
                    left = right;
                    System.Action value2 = (System.Action) Delegate.Combine(left, value);
                    right = Interlocked.CompareExchange(ref this.getMoreBtnClicked, value2, left);
                }
                while (!ReferenceEquals(right, left));
            }
            remove
            {
                System.Action left;
                System.Action right = this.getMoreBtnClicked;
                do
                {
                    left = right;
                    System.Action value2 = (System.Action) Delegate.Remove(left, value);
                    right = Interlocked.CompareExchange(ref this.getMoreBtnClicked, value2, left);
                }
                while (!ReferenceEquals(right, left));
            }
        }

        /// <summary>
        /// Stores the feature checker and the sharing flag, which OnInitialized reads to enable the
        /// house bonus button and to preset the share checkbox.
        /// </summary>
        public DailyBonusScreen(IHierarchicContentManager commonContentManager, Slots.Common.DeviceInfo.UserSettings userSettings, FeaturesChecker.FeaturesChecker featureChecker, bool isSharingEnabled)
            : base(SceneFolder, SceneName, commonContentManager)
        {
            _featureChecker = featureChecker;
            _isSharingEnabled = isSharingEnabled;
        }

        public DailyBonusScreen() {}

        /// <summary>
        /// Wires widget clicks on fields that InitializeComponents resolved. The spin button starts
        /// untouchable and is enabled only at the end of Show's intro.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            _spinButton.Clicked += OnSpinButtonClicked;
            _spinButton.IsTouchable = false;

            _collectCheckbox.Clicked += CollectCheckboxOnClicked;

            // The house bonus button is made touchable and given a handler only when the
            // HouseBonus feature is on. Otherwise its clicks do nothing here.
            if (_featureChecker.IsEnabled(FeatureType.HouseBonus))
            {
                _houseBonusBtn.IsTouchable = true;
                _houseBonusBtn.Clicked += HouseBonusOnClicked;
            }

            // Down is the checkbox's checked state, and it is read again when the bonus is
            // collected.
            _shareCheckbox.Down = _isSharingEnabled;

            Log.Debug("Initialized Position={0}, Origin={1}", _sceneObject.Model.Position, _sceneObject.Model.Origin);
        }

        protected override bool PreserveAspectRation
        {
            get { return true; }
        }

        /// <summary>
        /// Disables the checkbox first so a second click can't raise BonusCollected twice. The
        /// coins animation is posted without waiting, and only the sun animation is awaited. If the
        /// screen is disposed during that wait, no event is raised.
        /// </summary>
        private async void CollectCheckboxOnClicked()
        {
            _collectCheckbox.IsTouchable = false;
            _coinsAnim.PostStateMachineEvent("show");
            await _sunAnim.PostStateMachineEventAsync("show");

            if (_isCanceled)
            {
                return;
            }

            bonusCollected(_shareCheckbox.Down);
        }

        /// <summary>
        /// Shows the hint once. The button is disabled so later clicks don't post "show" again.
        /// </summary>
        private void HouseBonusOnClicked()
        {
            _houseBonusBtn.IsTouchable = false;
            _houseBonusHint.PostStateMachineEvent("show");
        }

        /// <summary>
        /// Called by FinishWithSegment after the wheel stops. It sets state-dependent parts
        /// (friends button or text, multiplier bar variant) and fills the text fields through
        /// SetScoreBarValues.
        /// </summary>
        public void ShowScoreBar(long dailyBonusAmount, long friendsBonusAmount, long friendsCount, long houseBonusAmount, long housePercent, int multipler, long totalWinAmount)
        {
            string multiplerState = multipler == 1 ? HOUSE_BONUS_STATE : HOUSE_BONUS_STATE;
            _houseBonusBtn.PostStateMachineEvent(multiplerState);
            _multiplierBonus.PostStateMachineEvent(multiplerState);
            _dailyTxt.Text = dailyBonusAmount.ToCommaSeparatedString();
            // A friends count of -1 switches the friends area to its button state and hooks the
            // "btn_getmore" widget found inside it. The null check skips hooking when no such
            // widget exists.
            if (friendsCount == -1)
            {
                _friendsBonus.PostStateMachineEventAsync(FRIENDS_BTN_STATE);
                _getMoreBtn = _friendsBonus.FindById<Evtero.SceneV2.Widgets.Button>("btn_getmore");
                if (_getMoreBtn != null)
                {
                    _getMoreBtn.Clicked += getMoreBtnClicked;
                }
            }

            SetScoreBarValues(dailyBonusAmount, friendsBonusAmount, friendsCount, houseBonusAmount, housePercent, multipler, totalWinAmount);

            Log.Debug("Showing, Position={0}, Origin={1}", _sceneObject.Model.Position, _sceneObject.Model.Origin);
            // A multiplier above 1 picks the multiplier variant of the score bar. For example, 2
            // posts "score_bar_multiplier_up" and 1 posts "score_bar_up".
            _scoreBarStates.PostStateMachineEvent(multipler > 1 ? "score_bar_multiplier_up" : "score_bar_up");
        }

        /// <summary>
        /// Writes the amounts as text. Friends text and state are set only for a count of 0 or
        /// more, so a -1 count keeps the button state set by ShowScoreBar. The multiplier is
        /// written with plain ToString, and the other numbers go through ToCommaSeparatedString.
        /// </summary>
        public void SetScoreBarValues(long dailyBonusAmount, long friendsBonusAmount, long friendsCount, long houseBonusAmount, long housePercent, int multipler, long totalWinAmount)
        {
            if (friendsCount >= 0)
            {
                _friendsTxt.Text = friendsBonusAmount.ToCommaSeparatedString();
                _friendsBonus.PostStateMachineEventAsync(FRIENDS_TEXT_STATE);
            }
            _houseBonusTxt.Text = houseBonusAmount.ToCommaSeparatedString();
            _multiplierTxt.Text = multipler.ToString();
            _totalText.Text = totalWinAmount.ToCommaSeparatedString();
            _houseBonusPercent.Text = housePercent.ToCommaSeparatedString();
        }

        /// <summary>
        /// The flag is set before base disposal so that Show, CollectCheckboxOnClicked and
        /// FinishWithSegment see it when their awaits resume, and stop.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _isCanceled = true;

            Log.Debug("Disposed");
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Forwards frame time to the rotation only after a spin has created the controller and
        /// while the screen is not disposed. Before the first spin it does nothing.
        /// </summary>
        public void Update(GameTime time)
        {
            if (!_isCanceled)
            {
                if (_rotationController != null)
                {
                    _rotationController.Update(time);
                }
            }
        }

        /// <summary>
        /// Expects a spin to be running, since it reads _spinStartTime and _rotationController set
        /// by OnSpinButtonClicked. It pads the spin to the minimum duration, stops on the won
        /// segment, and then plays the win effects and shows the score bar unless the screen was
        /// disposed meanwhile.
        /// </summary>
        public async Task FinishWithSegment(DailyBonusWinInfo winInfo)
        {
            // A TimeSpan despite the name. If the spin began 1.2 s ago it waits 3.8 s, and if it
            // began 7 s ago there is no wait.
            var passedMilliseconds = DateTime.Now - _spinStartTime;
            if (passedMilliseconds < _minimumRotationDuration)
            {
                await GameTimer.Wait(_minimumRotationDuration - passedMilliseconds);
            }

            // Looks up the index in the list as Show reordered it, so the index matches the sector
            // labels. First throws InvalidOperationException when no segment has the won id.
            var segmentToStopIndex = _dailyBonusSegments.IndexOf(_dailyBonusSegments.First(i => i.id == winInfo.SegmentId));
            await _rotationController.StopAsync((int)segmentToStopIndex);

            // StopAsync can finish after disposal, so the scene is touched only while the screen
            // is still live.
            if (!_isCanceled)
            {
                Log.Debug("FinishWithSegment, StopAsync completed");
                _lightsInterior.PostStateMachineEvent("win");
                _blinkingSector.PostStateMachineEvent("start_blink");
                _winParticles.PostStateMachineEvent("win");
                ShowScoreBar(winInfo.DailyBonusAmount, winInfo.FriendsBonusAmount, winInfo.FriendsCount, winInfo.HouseBonusAmount, winInfo.HousePercent, winInfo.Multiplier, winInfo.TotalWinAmount);
            }
        }

        /// <summary>
        /// Only raises Canceled and returns true; it does not dispose the screen.
        /// </summary>
        public override bool OnNavigateBack()
        {
            canceled();
            return true;
        }

        /// <summary>
        /// Keeps the caller's list itself, so the swaps below reorder that same list. The wheel
        /// text, day bar and background are set at once, and the arrow and spin button follow after
        /// timed waits.
        /// </summary>
        public async void Show(DailyBonusInfoResponse dailyBonusInfo, UserInfo userInfo)
        {
            _dailyBonusSegments = dailyBonusInfo.segments;
            // The counter is zero-based: 0 gives "day1", and 4 gives "day5" and the pink
            // background.
            var day = "day" + (userInfo.dailyBonusCounter + 1);
            _background.PostStateMachineEvent(userInfo.dailyBonusCounter == 4 ? "pink" : "blue");
            _sectorDay5MultiplierTxt.Text = userInfo.dailyBonusMultiplier.ToString();
            _multiplierBar.PostStateMachineEvent(day);
            _wheelStates.PostStateMachineEvent("wheel_show");


            // Moves the segment with the highest winAmount to index 6 by swapping it with whatever
            // sits there. With amounts [100, 500, 200, 50, 300, 80, 150], 500 moves to index 6 and
            // 150 to index 1. On ties IndexOf takes the first maximum, and if the maximum is
            // already at 6 the swap changes nothing. Fewer than seven segments makes index 6 out
            // of range.
            var winMap = _dailyBonusSegments.Select(x => x.winAmount).ToList();
            var max = winMap.IndexOf(winMap.Max());
            var temp = _dailyBonusSegments[max];
            winMap[max] = _dailyBonusSegments[6].winAmount;
            winMap[6] = temp.winAmount;
            _dailyBonusSegments[max] = _dailyBonusSegments[6];
            _dailyBonusSegments[6] = temp;

            // Labels "sector0" upward with one label per segment, in the reordered order that
            // FinishWithSegment's index lookup relies on.
            for (var i = 0; i < winMap.Count; i++)
            {
                var sector = _sectors.FindById<TextSceneObject>("sector" + i);
                sector.Text = _dailyBonusSegments[i].winAmount.ToShortenedString();
            }

            // Each wait is followed by a cancellation check because this async void method keeps
            // running after the screen may have been disposed.
            await GameTimer.Wait(500);

            if (_isCanceled)
            {
                return;
            }

            _arrow.PostStateMachineEvent("arrow_appearance");
            // The arrow appears 500 ms after the wheel, and the spin button becomes touchable 1800
            // ms later.
            await GameTimer.Wait(1800);

            if (_isCanceled)
            {
                return;
            }

            _multiplierBarState.PostStateMachineEvent("bar_up");
            _spinButton.IsTouchable = true;
        }

        /// <summary>
        /// The click builds a controller that rotates the sectors together with the lug and
        /// blinking sector; the button stops taking touches, so only one spin runs. The start time is recorded for the minimum spin duration in
        /// FinishWithSegment.
        /// </summary>
        private void OnSpinButtonClicked()
        {
            _spinButton.IsTouchable = false;
            // The sectors, lug and blinking sector each get their own adapter, so the controller
            // moves all three together.
            _rotationController = new RotationController(new SceneObjectRotateableAdapter(_sectors), new SceneObjectRotateableAdapter(_lug), new SceneObjectRotateableAdapter(_blinkingSector));
            // Each lug collision reported by the controller plays the lug sound once.
            _rotationController.CollidedWithLug += _rotationController_OnCollidedWithLug;
            _rotationController.Start();
            _spinStartTime = DateTime.Now;
            _arrow.PostStateMachineEvent("arrow_hide");
            _multiplierBarState.PostStateMachineEvent("bar_down");
            _spinButton.PostStateMachineEvent("anim");
            // Raised last, so subscribers already see the rotation running and the start time set.
            spinBtnClicked();
        }

        private void _rotationController_OnCollidedWithLug()
        {
            _soundLug.PostStateMachineEvent("on_sound");
        }

        public DailyBonusScreen(IContentManager popupContentManager) : base(popupContentManager, SceneName) {}

        /// <summary>
        /// Child lookups use parent fields set earlier in this method, for example _coinsAnim from
        /// _scoreBarStates and _xTxt from _multiplierBonus. Moving a child lookup above its parent
        /// would call FindById on a null field.
        /// </summary>
        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // ReSharper disable once FieldCanBeMadeReadOnly.Local
            // ReSharper disable once NotAccessedField.Local
            _scoreBarStates = _sceneObject.FindById<SceneObject>("ScoreBarStates");
            // ReSharper disable once FieldCanBeMadeReadOnly.Local
            // ReSharper disable once NotAccessedField.Local
            _multiplierBarState = _sceneObject.FindById<SceneObject>("MultiplierBarState");
            // ReSharper disable once FieldCanBeMadeReadOnly.Local
            // ReSharper disable once NotAccessedField.Local
            _wheelStates = _sceneObject.FindById<SceneObject>("WheelStates");
            // ReSharper disable once FieldCanBeMadeReadOnly.Local
            // ReSharper disable once NotAccessedField.Local
            _coinsAnim = _scoreBarStates.FindById<SceneObject>("CoinsAnim");
            // ReSharper disable once FieldCanBeMadeReadOnly.Local
            // ReSharper disable once NotAccessedField.Local
            _scoreBar = _scoreBarStates.FindById<SceneObject>("ScoreBar");
            // ReSharper disable once FieldCanBeMadeReadOnly.Local
            // ReSharper disable once NotAccessedField.Local
            _sunAnim = _scoreBarStates.FindById<SceneObject>("SunAnim");
            // ReSharper disable once FieldCanBeMadeReadOnly.Local
            // ReSharper disable once NotAccessedField.Local
            _multiplierBar = _multiplierBarState.FindById<SceneObject>("MultiplierBar");
            // ReSharper disable once FieldCanBeMadeReadOnly.Local
            // ReSharper disable once NotAccessedField.Local
            _wheel = _wheelStates.FindById<SceneObject>("Wheel");
            // ReSharper disable once FieldCanBeMadeReadOnly.Local
            _collectCheckbox = _scoreBar.FindById<CheckBox>("CollectCheckbox");
            // ReSharper disable once FieldCanBeMadeReadOnly.Local
            // ReSharper disable once NotAccessedField.Local
            _multiplierBonus = _scoreBar.FindById<SceneObject>("MultiplierBonus");
            // ReSharper disable once FieldCanBeMadeReadOnly.Local
            // ReSharper disable once NotAccessedField.Local
            _totalScore = _scoreBar.FindById<SceneObject>("TotalScore");
            // ReSharper disable once FieldCanBeMadeReadOnly.Local
            _houseBonusBtn = _scoreBar.FindById<Button>("HouseBonusBtn");
            _friendsBonus = _scoreBar.FindById<SceneObject>("FriendsBonus");
            _dailyBonus = _scoreBar.FindById<SceneObject>("DailyBonus");
            _shareCheckbox = _scoreBar.FindById<CheckBox>("ShareCheckbox");
            _houseBonusHint = _scoreBar.FindById<SceneObject>("HouseBonusHint");
            // _dayPanel comes from _multiplierBar, which must already be resolved above.
            _dayPanel = _multiplierBar.FindById<SceneObject>("DayPanel");
            _soundLug = _wheel.FindById<SceneObject>("SoundLug");
            _arrow = _wheel.FindById<SceneObject>("Arrow");
            _lightsInterior = _wheel.FindById<SceneObject>("LightsInterior");
            _spinButton = _wheel.FindById<Button>("SpinButton");
            _lug = _wheel.FindById<SceneObject>("Lug");
            _sectors = _wheel.FindById<SceneObject>("Sectors");
            _winParticles = _wheel.FindById<SceneObject>("WinParticles");
            _background = _wheel.FindById<SceneObject>("Background");
            _xTxt = _multiplierBonus.FindById<TextSceneObject>("XTxt");
            _multiplierTxt = _multiplierBonus.FindById<TextSceneObject>("MultiplierTxt");
            _totalText = _totalScore.FindById<TextSceneObject>("TotalText");
            _houseBonusTxt = _houseBonusBtn.FindById<TextSceneObject>("HouseBonusTxt");
            _friendsTxt = _friendsBonus.FindById<TextSceneObject>("FriendsTxt");
            _dailyTxt = _dailyBonus.FindById<TextSceneObject>("DailyTxt");
            _houseBonusPercent = _houseBonusHint.FindById<TextSceneObject>("HouseBonusPercent");
            _sectorDay5 = _dayPanel.FindById<SceneObject>("SectorDay5");
            // The blinking sector is found under Sectors but is also handed to the rotation
            // controller separately when a spin starts.
            _blinkingSector = _sectors.FindById<SceneObject>("BlinkingSector");
            // Fifteen sector labels, sector0 to sector14, are resolved here. Show looks them up
            // again by the same names when filling them.
            _sector14 = _sectors.FindById<TextSceneObject>("sector14");
            _sector13 = _sectors.FindById<TextSceneObject>("sector13");
            _sector12 = _sectors.FindById<TextSceneObject>("sector12");
            _sector11 = _sectors.FindById<TextSceneObject>("sector11");
            _sector10 = _sectors.FindById<TextSceneObject>("sector10");
            _sector9 = _sectors.FindById<TextSceneObject>("sector9");
            _sector8 = _sectors.FindById<TextSceneObject>("sector8");
            _sector7 = _sectors.FindById<TextSceneObject>("sector7");
            _sector6 = _sectors.FindById<TextSceneObject>("sector6");
            _sector5 = _sectors.FindById<TextSceneObject>("sector5");
            _sector4 = _sectors.FindById<TextSceneObject>("sector4");
            _sector3 = _sectors.FindById<TextSceneObject>("sector3");
            _sector2 = _sectors.FindById<TextSceneObject>("sector2");
            _sector1 = _sectors.FindById<TextSceneObject>("sector1");
            _sector0 = _sectors.FindById<TextSceneObject>("sector0");
            // This "MultiplierTxt" is looked up under _sectorDay5, so it is a different object
            // from _multiplierTxt, found by the same id under _multiplierBonus.
            _sectorDay5MultiplierTxt = _sectorDay5.FindById<TextSceneObject>("MultiplierTxt");
        }

        /// <summary>
        /// Null until the first spin click. Update and FinishWithSegment use it, and each spin
        /// click replaces it.
        /// </summary>
        private RotationController _rotationController;
        /// <summary>
        /// Set from the local clock right after the rotation starts, and compared with DateTime.Now
        /// in FinishWithSegment.
        /// </summary>
        private DateTime _spinStartTime;
        /// <summary>
        /// Set only by Dispose, and read after each await so that late continuations leave the
        /// scene alone.
        /// </summary>
        private bool _isCanceled;
        private bool _isSharingEnabled;
        /// <summary>
        /// The server segments after Show has moved the largest win to index 6. Sector labels and
        /// stop indices both follow this order.
        /// </summary>
        private System.Collections.Generic.List<Slots.Common.Lobby.Model.Bonus.DailyBonusSegment> _dailyBonusSegments;
        private BrivaRix.Common.FeaturesChecker.FeaturesChecker _featureChecker;

        //Layout info
		// ReSharper disable FieldCanBeMadeReadOnly.Local
		// ReSharper disable NotAccessedField.Local
		private Evtero.Scene.SceneObject _scoreBarStates;
		private Evtero.Scene.SceneObject _multiplierBarState;
		private Evtero.Scene.SceneObject _wheelStates;
		private Evtero.Scene.SceneObject _coinsAnim;
		private Evtero.Scene.SceneObject _scoreBar;
		private Evtero.Scene.SceneObject _sunAnim;
		private Evtero.Scene.SceneObject _multiplierBar;
		private Evtero.Scene.SceneObject _wheel;
		private Evtero.SceneV2.Widgets.CheckBox _collectCheckbox;
		private Evtero.Scene.SceneObject _multiplierBonus;
		private Evtero.Scene.SceneObject _totalScore;
		private Evtero.SceneV2.Widgets.Button _houseBonusBtn;
		private Evtero.Scene.SceneObject _friendsBonus;
		private Evtero.Scene.SceneObject _dailyBonus;
		private Evtero.SceneV2.Widgets.CheckBox _shareCheckbox;
		private Evtero.Scene.SceneObject _houseBonusHint;
		private Evtero.Scene.SceneObject _dayPanel;
		private Evtero.Scene.SceneObject _soundLug;
		private Evtero.Scene.SceneObject _arrow;
		private Evtero.Scene.SceneObject _lightsInterior;
		private Evtero.SceneV2.Widgets.Button _spinButton;
		/// <summary>
		/// Assigned only by ShowScoreBar when the friends count is -1, and stays null otherwise.
		/// </summary>
		private Evtero.SceneV2.Widgets.Button _getMoreBtn;
		private Evtero.Scene.SceneObject _lug;
		private Evtero.Scene.SceneObject _sectors;
		private Evtero.Scene.SceneObject _winParticles;
		private Evtero.Scene.SceneObject _background;
		private Evtero.Scene.TextSceneObject _xTxt;
		private Evtero.Scene.TextSceneObject _multiplierTxt;
		private Evtero.Scene.TextSceneObject _totalText;
		private Evtero.Scene.TextSceneObject _houseBonusTxt;
		private Evtero.Scene.TextSceneObject _friendsTxt;
		private Evtero.Scene.TextSceneObject _dailyTxt;
		private Evtero.Scene.TextSceneObject _houseBonusPercent;
		private Evtero.Scene.SceneObject _sectorDay5;
		private Evtero.Scene.SceneObject _blinkingSector;
		private Evtero.Scene.TextSceneObject _sector14;
		private Evtero.Scene.TextSceneObject _sector13;
		private Evtero.Scene.TextSceneObject _sector12;
		private Evtero.Scene.TextSceneObject _sector11;
		private Evtero.Scene.TextSceneObject _sector10;
		private Evtero.Scene.TextSceneObject _sector9;
		private Evtero.Scene.TextSceneObject _sector8;
		private Evtero.Scene.TextSceneObject _sector7;
		private Evtero.Scene.TextSceneObject _sector6;
		private Evtero.Scene.TextSceneObject _sector5;
		private Evtero.Scene.TextSceneObject _sector4;
		private Evtero.Scene.TextSceneObject _sector3;
		private Evtero.Scene.TextSceneObject _sector2;
		private Evtero.Scene.TextSceneObject _sector1;
		private Evtero.Scene.TextSceneObject _sector0;
		private Evtero.Scene.TextSceneObject _sectorDay5MultiplierTxt;
		// ReSharper restore FieldCanBeMadeReadOnly.Local
		// ReSharper restore NotAccessedField.Local
    }
}
