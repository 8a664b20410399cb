/*
 * Runs the bottom panel's timed bonus: a progress bar, a countdown, a collect button and a coin or
 * wheel animation, plus a gifts counter and a right button that switches between a friends mode
 * and a connect mode. Bonus data comes in through SetBonus from either of two response types, is
 * turned into one BonusDescription, and UpdateBonusState then picks the waiting or the ready
 * state. Update ticks the countdown every frame and moves to the ready state once the end time
 * passes. A collect click raises an event; StartBonusCollecting then plays a coin animation, and
 * _isCollecting holds back state changes until it ends. Initialize must run before
 * StartBonusCollecting or Deinitialize, since both use the token source it creates.
 */
namespace BrivaRix.Common.Screens {
	using System;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using BrivaRix.Common.Screens.Popups;
	using BrivaRix.Common.Utils;
	using Evtero;
	using Static = BrivaRix.Common.Static;
	using Evtero.Content;
	using Evtero.Scene;
	using Evtero.SceneV2;
	using Evtero.SceneV2.Resource;
	using Evtero.SceneV2.Widgets;
	using ServiceStack.Text;
	using Slots.Common;
	using Slots.Common.Lobby.Model.Bonus;
	using Slots.Common.Lobby.Model.Bonus.Info;
	using Slots.Common.Navigation;
	using Slots.Common.Utils;

	[SceneResource("Panels/Bottom_new/scene16x9.object", ScreenConstructor.SharedCM)]
	public class BottomPanelV2 : Screen, IBottomPanel {
		/// <summary>
		/// State machine events posted to the right button; SetRightButton picks one from the
		/// sign-in flag and the reward amount.
		/// </summary>
		private static class RightButtonState {
			internal static readonly FastString Friends = FastString.Make("up");

			internal static readonly FastString FacebookConnect = FastString.Make("up2");

			internal static readonly FastString FacebookConnectBonus = FastString.Make("up3");
		}

		/// <summary>
		/// Collect button events: hidden, the countdown timer, and the show and hide animations.
		/// </summary>
		private static class CollectButtonState {
			internal static readonly FastString HideButton = FastString.Make("hide_button");

			internal static readonly FastString HideButtonAnimation = FastString.Make("hide_button_anim");

			internal static readonly FastString ShowButtonAnimation = FastString.Make("show_button_anim");

			internal static readonly FastString ShowBonusTimer = FastString.Make("show_bonus_timer");

			internal static readonly FastString BonusTimerToButtonAnimation =
				FastString.Make("bonus_timer_go_to_button");
		}

		/// <summary>
		/// Title states for the collect button, chosen by whether the next collect is the super
		/// bonus.
		/// </summary>
		private static class CollectButtonTitleState {
			internal static readonly FastString Collect = FastString.Make("collect");

			internal static readonly FastString PlaySuperBonus = FastString.Make("play_super_bonus");
		}

		/// <summary>
		/// Events for _bonusAnimation; AllHide hides coin, wheel and glow together, so every place
		/// that posts it also clears _coinShown and _wheelShown.
		/// </summary>
		private static class BonusAnimationState {
			internal static readonly FastString GlowAppearance = FastString.Make("glow_appearance");

			internal static readonly FastString GlowRotation = FastString.Make("glow_rotation");

			internal static readonly FastString CoinAppearance = FastString.Make("coin_appearance");

			internal static readonly FastString WheelRotation = FastString.Make("wheel_rotation");

			internal static readonly FastString WheelAppearance = FastString.Make("wheel_appearance");

			internal static readonly FastString GlowHide = FastString.Make("glow_hide");

			internal static readonly FastString AllHide = FastString.Make("hide_coin_wheel_glow");
		}

		/// <summary>
		/// One shape built from either response type, so the state logic reads a single format;
		/// timeInterval is in seconds, matching TotalSeconds in UpdateProgress.
		/// </summary>
		public class BonusDescription {
			public int bonusId {
				get;
				set;
			}

			public string bonusType {
				get;
				set;
			}

			public BonusInfo bonusInfo {
				get;
				set;
			}

			public long bonusValue {
				get;
				set;
			}

			public long timeInterval {
				get;
				set;
			}
		}

		private const string BONUS_SOUND_NAME = "Bonus.ogg";

		private readonly CoinsAnimator _coinsAnimator;

		private bool _isAuthenticated;

		private BonusDescription _bonusDescription;

		/// <summary>
		/// Special bonus counter: set from specialBonusCounter by a bonus list and raised by one on
		/// each collect response; a value of 4 marks the super bonus, and the progress bar counts
		/// at most 4 steps.
		/// </summary>
		private int _step;

		private int _lastBonusId;

		/// <summary>
		/// Whole-second value from the last timer refresh, used by Update to redraw only when it
		/// changes.
		/// </summary>
		private long _prevSecondsTillNextFraction;

		private Animator _progressAnimator;

		/// <summary>
		/// Local clock time at which the current wait ends, computed each time UpdateBonusState
		/// runs.
		/// </summary>
		private DateTime _bonusEndTime;

		/// <summary>
		/// True only in the waiting state; Update ticks the countdown only while it is set.
		/// </summary>
		private bool _isBonusRunning;

		private bool _isSuperBonus;

		/// <summary>
		/// True while the coin animation plays; SetBonusInternal still stores new data but leaves
		/// UpdateBonusState to the animation's end callback.
		/// </summary>
		private bool _isCollecting;

		/// <summary>
		/// Kept from the last bonus list because a collect response carries no interval; while it
		/// is zero, UpdateProgress does nothing.
		/// </summary>
		private long _timeInverval;

		private CancellationTokenSource _cancellationTokenSource;

		private SceneObject _cointAnimationObject;

		private bool _coinShown;

		private bool _wheelShown;

		/// <summary>
		/// Recovery flag from SetBonus; it forces the super bonus and the ready state whatever the
		/// timer says.
		/// </summary>
		private bool _isSuperBonusRecovery;

		private Button _rightBtn;

		private Button _giftsBtn;

		private Button _collectButton;

		private ProgressBar _progress;

		private SceneObject _bonusAnimation;

		private SceneObject _gifts;

		private TextSceneObject _bonusText;

		private SceneObject _timerMessageStates;

		private SceneObject _title;

		private TextSceneObject _numberGifts;

		private TextSceneObject _bonusTimerText;

		private TextSceneObject _messageText;

		private SceneObject _tipgifts;

		/// <summary>
		/// Events start as empty delegates, so they can be raised without null checks.
		/// </summary>
		public event Action SnConnectClick = delegate {
			
		};

		public event Action OpenFriendsClick = delegate {
			
		};

		public event Action GiftsClick = delegate {
			
		};

		public event Action<int> CollectBonusClick = delegate {
			
		};

		/// <summary>
		/// The default handler returns a task that has already completed.
		/// </summary>
		public event Func<Task> PlaySuperBonusClick = delegate {
			return Task.FromResult(Unit.Nothing);
		};

		/// <summary>
		/// Loads the scene whose name is built for the device's aspect ratio and keeps the animator
		/// used by StartBonusCollecting.
		/// </summary>
		public BottomPanelV2(IHierarchicContentManager commonContentManager, CoinsAnimator coinsAnimator)
			: base("Panels/Bottom_new", Static.DeviceScreen.CreateAspectSpecificName("scene{0}.object"),
				commonContentManager) {
			_coinsAnimator = coinsAnimator;
		}

		/// <summary>
		/// Loads the fixed 16x9 scene through the given content manager; no coins animator is set.
		/// </summary>
		public BottomPanelV2(IContentManager popupContentManager) : base(popupContentManager, "scene16x9.object") {}

		public BonusType BonusType => BonusType.HourlyBonus;

		/// <summary>
		/// Preloads the sound played when collecting, hooks up the three buttons' click handlers
		/// and creates the animator used by AnimateProgressTo, then ResetBonus puts the panel into
		/// its empty state.
		/// </summary>
		protected override void OnInitialized() {
			base.OnInitialized();
			_soundManager.PreloadSound(BONUS_SOUND_NAME);
			_soundManager.Load();
			_soundManager.Subscribe(_rightBtn);
			_rightBtn.Clicked += ConnectBtnOnClicked;
			_soundManager.Subscribe(_collectButton);
			_soundManager.Subscribe(_giftsBtn);
			_collectButton.Clicked += CollectBtnOnClicked;
			_collectButton.IsTouchable = false;
			_giftsBtn.Clicked += GiftsBtnOnClicked;
			_progressAnimator = new Animator();
			ResetBonus();
		}

		/// <summary>
		/// Nested lookups search inside parents found earlier, so the order matters: _tipgifts
		/// before _gifts, _gifts before _numberGifts, and _timerMessageStates before its two texts.
		/// </summary>
		protected override void InitializeComponents() {
			base.InitializeComponents();
			_tipgifts = _sceneObject.FindById<SceneObject>("Tipgifts");
			_rightBtn = _sceneObject.FindById<Button>("RightBtn");
			_giftsBtn = _sceneObject.FindById<Button>("GiftsBtn");
			_collectButton = _sceneObject.FindById<Button>("CollectButton");
			_progress = _sceneObject.FindById<ProgressBar>("Progress");
			_bonusAnimation = _sceneObject.FindById<SceneObject>("BonusAnimation");
			_gifts = _tipgifts.FindById<SceneObject>("Gifts");
			_bonusText = _rightBtn.FindById<TextSceneObject>("BonusText");
			_timerMessageStates = _collectButton.FindById<SceneObject>("TimerMessageStates");
			_title = _collectButton.FindById<SceneObject>("Title");
			_numberGifts = _gifts.FindById<TextSceneObject>("NumberGifts");
			_bonusTimerText = _timerMessageStates.FindById<TextSceneObject>("BonusTimerText");
			_messageText = _timerMessageStates.FindById<TextSceneObject>("MessageText");
		}

		/// <summary>
		/// Creates a new token source on every activation, so a Cancel from an earlier Deinitialize
		/// does not affect new collects.
		/// </summary>
		public void Initialize() {
			_cancellationTokenSource = new CancellationTokenSource();
			ResetBonus();
			ResetGifts();
		}

		/// <summary>
		/// The cancel stops a pending StartBonusCollecting from attaching its animation, and an
		/// animation already attached is removed from the scene and disposed.
		/// </summary>
		public void Deinitialize() {
			_cancellationTokenSource.Cancel();
			if (_cointAnimationObject != null) {
				_scene.RemoveChild(_cointAnimationObject, ComponentRemoveMode.Dispose);
				_cointAnimationObject = null;
			}
		}

		private void ConnectBtnOnClicked() {
			if (_isAuthenticated) {
				OpenFriendsClick();
			} else {
				SnConnectClick();
			}
		}

		/// <summary>
		/// Signed in shows the friends state and ignores the reward; otherwise a reward above 0
		/// shows the bonus state with its amount in _bonusText, and 0 or less shows the plain
		/// connect state.
		/// </summary>
		public void SetRightButton(bool isAuthenticated, long facebookRewardCoins = 0L) {
			_isAuthenticated = isAuthenticated;
			if (isAuthenticated) {
				_rightBtn.PostStateMachineEvent(RightButtonState.Friends);
				return;
			}
			if (facebookRewardCoins > 0L) {
				_rightBtn.PostStateMachineEvent(RightButtonState.FacebookConnectBonus);
				_bonusText.Text = $"+ ${facebookRewardCoins.ToCommaSeparatedString()} BONUS";
				return;
			}
			_rightBtn.PostStateMachineEvent(RightButtonState.FacebookConnect);
		}

		private void GiftsBtnOnClicked() {
			GiftsClick();
		}

		/// <summary>
		/// Sets the gifts tip to the given count; ResetGifts does the same with 0.
		/// </summary>
		public void UpdateBonusAndGiftsIndicator(int numberOfItems) {
			_tipgifts.SetTipCount(_numberGifts, numberOfItems);
		}

		public void ResetGifts() {
			_tipgifts.SetTipCount(_numberGifts, 0);
		}

		/// <summary>
		/// Builds the coins scene on a thread-pool thread, then takes out its CoinsAnimation child
		/// with Remove mode so the child is not disposed together with the temporary parent it came
		/// from.
		/// </summary>
		private Task<SceneObject> CreateCoinsAnimation() {
			return Task.Run(delegate {
				SceneResource sceneResource = _contentManager.Load<SceneResource>("sceneCoins.object");
				SceneObject sceneObject =
					new SceneBuilder(Static.Game, _contentManager).BuildSceneObject<SceneObject>(
						FastString.Make(Static.DeviceScreen.CreateAspectSpecificName("Coins{0}")),
						sceneResource);
				sceneObject.Initialize();
				SceneObject result = sceneObject.FindById<SceneObject>("CoinsAnimation");
				sceneObject.RemoveChild(result, ComponentRemoveMode.Remove);
				sceneObject.Dispose();
				return result;
			});
		}

		/// <summary>
		/// Being async void, callers cannot await it; the end of collecting shows only in the
		/// animator callback. A bonus of 0 means the stored bonusValue is used, so a bonus must
		/// have been set.
		/// </summary>
		public async void StartBonusCollecting(int bonus, GameSession gameSession) {
			if (bonus == 0) {
				bonus = (int) _bonusDescription.bonusValue;
			}
			_isCollecting = true;
			_collectButton.IsTouchable = false;
			SceneObject cointAnimationObject = _cointAnimationObject = await CreateCoinsAnimation();
			// Deinitialize may have run while the scene was being built; in that case the object
			// is discarded and the panel is not touched.
			if (_cancellationTokenSource.IsCancellationRequested) {
				_cointAnimationObject.Dispose();
				_cointAnimationObject = null;
				_isCollecting = false;
				return;
			}
			// Raises the draw order to 1000 so the panel draws on top while coins fly; the
			// callback restores the saved value, removes the animation, re-evaluates the bonus,
			// and only then clears _isCollecting.
			int drawOrder = SceneObject.DrawOrder;
			SceneObject.DrawOrder = 1000;
			_coinsAnimator.AnimateV2Async(_cointAnimationObject, bonus, gameSession, delegate {
				SceneObject.DrawOrder = drawOrder;
				_bonusAnimation.RemoveChild(_cointAnimationObject, ComponentRemoveMode.Dispose);
				_cointAnimationObject = null;
				UpdateBonusState();
				_isCollecting = false;
			});
			_soundManager.PlaySound(BONUS_SOUND_NAME);
			_collectButton.IsTouchable = false;
			// Hides coin, wheel and glow and clears both flags, so the next ready state plays
			// their appearance again.
			_bonusAnimation.PostStateMachineEvent(BonusAnimationState.AllHide);
			_coinShown = false;
			_wheelShown = false;
			_bonusAnimation.AddChild(_cointAnimationObject);
		}

		/// <summary>
		/// Re-evaluates the stored bonus so the button and the progress bar return to the state
		/// they had before the collect click.
		/// </summary>
		public void BonusCollectingFailed() {
			UpdateBonusState();
			UpdateProgress();
		}

		private bool IsBonusSet => _bonusDescription != null;

		/// <summary>
		/// Animates from the bar's current value to the target, clamped to the bar's range, which
		/// ResetBonus sets to 0..1.
		/// </summary>
		private void AnimateProgressTo(float value) {
			_progressAnimator.LinearInterpolation(1000f, _progress.Numeric.Value,
				MathHelper.Clamp(value, _progress.Numeric.Min, _progress.Numeric.Max),
				delegate(float f) { _progress.Numeric.Value = f; });
		}

		/// <summary>
		/// Empty state: bar at 0, animations hidden, button hidden but touchable, both shown flags
		/// cleared.
		/// </summary>
		private void ResetBonus() {
			_progress.Numeric.Min = 0f;
			_progress.Numeric.Max = 1f;
			_progress.Numeric.Value = 0f;
			_bonusAnimation.PostStateMachineEvent(BonusAnimationState.AllHide);
			_collectButton.PostStateMachineEvent(CollectButtonState.HideButton);
			_collectButton.IsTouchable = true;
			_coinShown = false;
			_wheelShown = false;
		}

		public IScreen Screen => this;

		/// <summary>
		/// A null response clears the bonus. A bonus list uses the first SPECIAL_BONUS entry; if
		/// there is none, or its info is not a BonusInfo, the description stays null and the panel
		/// resets. Any type other than the two handled throws.
		/// </summary>
		public void SetBonus(object bonusResponse = null, bool isRecovery = false) {
			_isSuperBonusRecovery = isRecovery;
			if (bonusResponse == null) {
				SetBonusInternal(null);
				return;
			}
			BonusDescription bonusDescription = null;
			UserBonusesResponse userBonusesResponse = bonusResponse as UserBonusesResponse;
			if (userBonusesResponse != null) {
				Bonus bonus =
					userBonusesResponse.userBonuses.FirstOrDefault(b => b.bonusType == "SPECIAL_BONUS");
				if (bonus != null) {
					BonusInfo bonusInfo = bonus.bonusInfo as BonusInfo;
					if (bonusInfo != null) {
						// The response interval is multiplied by 60; for example 60 gives 3600
						// seconds.
						_timeInverval = userBonusesResponse.specialBonusGivenIntervals*60L;
						bonusDescription = new BonusDescription {
							bonusId = bonus.bonusId,
							bonusType = bonus.bonusType,
							bonusInfo = bonusInfo,
							bonusValue = bonus.bonusValue,
							timeInterval = _timeInverval
						};
						_step = bonusInfo.specialBonusCounter;
					}
				}
			} else {
				CollectBonusResponse collectBonusResponse = bonusResponse as CollectBonusResponse;
				if (collectBonusResponse != null) {
					BonusInfo bonusInfo2 = collectBonusResponse.bonusInfo;
					if (bonusInfo2 != null) {
						bonusDescription = new BonusDescription {
							bonusId = collectBonusResponse.bonusId,
							bonusType = collectBonusResponse.bonusType,
							bonusInfo = bonusInfo2,
							bonusValue = collectBonusResponse.bonusValue,
							timeInterval = _timeInverval
						};
						// Each collect response moves one step toward the super bonus.
						_step++;
					}
				} else {
					throw new NotSupportedException("BottomPanelV2 not supports bonus of type " +
					                                bonusResponse.GetType().FullName);
				}
			}
			SetBonusInternal(bonusDescription);
		}

		private void SetBonusInternal(BonusDescription bonusDescription) {
			_bonusDescription = bonusDescription;
			if (!_isCollecting) {
				UpdateBonusState();
			}
		}

		/// <summary>
		/// The super bonus applies at step 4 or during recovery. The end time is now plus
		/// timeToNextBonus, with negative values taken as 0. A positive time outside recovery means
		/// waiting; anything else means ready.
		/// </summary>
		private void UpdateBonusState() {
			if (!IsBonusSet) {
				ResetBonus();
				return;
			}
			BonusDescription bonusDescription = _bonusDescription;
			_isSuperBonus = (_step == 4 || _isSuperBonusRecovery);
			_lastBonusId = bonusDescription.bonusId;
			_bonusEndTime = DateTime.Now +
			                TimeSpan.FromSeconds(Math.Max(bonusDescription.bonusInfo.timeToNextBonus, 0L));
			if (bonusDescription.bonusInfo.timeToNextBonus > 0L && !_isSuperBonusRecovery) {
				GoToWaitingState();
				return;
			}
			GoToReadyState();
		}

		/// <summary>
		/// Fraction of the interval already passed, e.g. interval 3600 with 900 s left gives
		/// (3600-900)/3600 = 0.75, and at step 2 the bar target is (2+0.75)/5 = 0.55; NaN or values
		/// above 1 become 1.
		/// </summary>
		private void UpdateProgress() {
			if (_bonusDescription == null || _bonusDescription.timeInterval == 0L) {
				return;
			}
			TimeSpan timeSpan = _bonusEndTime - DateTime.Now;
			float num =
				(float) ((_bonusDescription.timeInterval - Math.Max(0.0, timeSpan.TotalSeconds))/
				         _bonusDescription.timeInterval);
			if (float.IsNaN(num) || num > 1f) {
				num = 1f;
			}
			float value = (Math.Min(_step, 4) + num)/5f;
			Console.WriteLine("Progress: " + value);
			AnimateProgressTo(value);
		}

		/// <summary>
		/// Marks the wait as running so Update ticks it, then shows the wheel for the super bonus
		/// or the coin otherwise.
		/// </summary>
		private void GoToWaitingState() {
			_isBonusRunning = true;
			UpdateProgress();
			if (_isSuperBonus) {
				GoToBonusWaitingState();
				return;
			}
			GoToCoinsWaitingState();
		}

		/// <summary>
		/// Shows the coin amount and the first countdown text, formatted as hours, minutes and
		/// seconds.
		/// </summary>
		private void GoToCoinsWaitingState() {
			_messageText.Text =
				$"{_bonusDescription.bonusValue.ToCommaSeparatedString()} FREE COINS IN";
			_bonusTimerText.Text =
				TimeSpan.FromSeconds(Math.Max(_bonusDescription.bonusInfo.timeToNextBonus, 0L)).ToString(@"hh\:mm\:ss");
			_bonusAnimation.PostStateMachineEvent(BonusAnimationState.CoinAppearance);
			_coinShown = true;
			_collectButton.PostStateMachineEvent(CollectButtonState.ShowBonusTimer);
		}

		private void GoToBonusWaitingState() {
			_messageText.Text = "SUPER BONUS IN";
			_bonusTimerText.Text =
				TimeSpan.FromSeconds(Math.Max(_bonusDescription.bonusInfo.timeToNextBonus, 0L)).ToString(@"hh\:mm\:ss");
			_bonusAnimation.PostStateMachineEvent(BonusAnimationState.WheelAppearance);
			_wheelShown = true;
			_collectButton.PostStateMachineEvent(CollectButtonState.ShowBonusTimer);
		}

		/// <summary>
		/// Stops the countdown and shows the collect button for either the super bonus or a plain
		/// coin collect.
		/// </summary>
		private void GoToReadyState() {
			_isBonusRunning = false;
			UpdateProgress();
			if (_isSuperBonus) {
				GoToBonusReadyState();
				return;
			}
			GoToCoinsReadyState();
		}

		/// <summary>
		/// The shown flag keeps the coin's appearance from playing again if the waiting state
		/// already showed it.
		/// </summary>
		private void GoToCoinsReadyState() {
			_collectButton.IsTouchable = true;
			if (!_coinShown) {
				_coinShown = true;
				_bonusAnimation.PostStateMachineEvent(BonusAnimationState.CoinAppearance);
			}
			_title.PostStateMachineEvent(CollectButtonTitleState.Collect);
			_collectButton.PostStateMachineEvent(CollectButtonState.ShowButtonAnimation);
			_bonusAnimation.PostStateMachineEvent(BonusAnimationState.GlowAppearance);
			_bonusAnimation.PostStateMachineEvent(BonusAnimationState.GlowRotation);
		}

		private void GoToBonusReadyState() {
			_collectButton.IsTouchable = true;
			if (!_wheelShown) {
				_wheelShown = true;
				_bonusAnimation.PostStateMachineEvent(BonusAnimationState.WheelAppearance);
			}
			_title.PostStateMachineEvent(CollectButtonTitleState.PlaySuperBonus);
			_collectButton.PostStateMachineEvent(CollectButtonState.ShowButtonAnimation);
			_bonusAnimation.PostStateMachineEvent(BonusAnimationState.GlowAppearance);
			_bonusAnimation.PostStateMachineEvent(BonusAnimationState.WheelRotation);
			_bonusAnimation.PostStateMachineEvent(BonusAnimationState.GlowRotation);
		}

		/// <summary>
		/// Per frame while waiting: before the end time, the remaining seconds are taken modulo
		/// timeToNextBonus (e.g. 90.4 s left with 120 gives 90), and the timer and bar are redrawn
		/// when that value changes or a frame took over a second. After the end time the panel
		/// moves to the ready state.
		/// </summary>
		public void Update(GameTime time) {
			if (IsBonusSet && _isBonusRunning) {
				if (_bonusEndTime > DateTime.Now) {
					// Returning here also avoids a modulo by zero below.
					if (_bonusDescription.bonusInfo.timeToNextBonus == 0L) {
						return;
					}
					TimeSpan timeSpan = _bonusEndTime - DateTime.Now;
					long num = (long) timeSpan.TotalSeconds%_bonusDescription.bonusInfo.timeToNextBonus;
					if (_prevSecondsTillNextFraction != num || time.ElapsedTime.TotalSeconds > 1.0) {
						UpdateProgress();
						_bonusTimerText.Text = timeSpan.ToString(@"hh\:mm\:ss");
						_prevSecondsTillNextFraction = num;
						return;
					}
				} else {
					GoToReadyState();
				}
			}
		}

		/// <summary>
		/// Makes the button untouchable to block repeat clicks. The super bonus task is not
		/// awaited; a plain collect passes the bonus id that UpdateBonusState last recorded.
		/// </summary>
		private void CollectBtnOnClicked() {
			_collectButton.IsTouchable = false;
			if (_isSuperBonus) {
				PlaySuperBonusClick();
				return;
			}
			CollectBonusClick(_lastBonusId);
		}
	}
}
