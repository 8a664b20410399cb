/*
 * Keeps a lobby top panel view in step with the game session and drives the purchase flows started
 * from it. The constructor runs Init, which subscribes to panel clicks, session changes, coin
 * animator callbacks, personal offer changes and the event aggregator; Unload removes those
 * subscriptions and cancels CancellationTokenSource. Coin changes are shown as a count-up unless
 * the CoinsAnimator is busy, and _lastCoins always holds the newest session balance. Update must
 * be called every frame: it polls the personal offer and double XP end times and, when double XP
 * ends, shows an end notice and reloads user info. Purchase restore events log analytics, credit
 * restored coins and can resume a double XP purchase that had to wait for a restore.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Managers.AccountRestoration;
using BrivaRix.Common.Managers.Payments;
using BrivaRix.Common.Managers.Tutorial;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Stages.BuyCoins;
using BrivaRix.Common.Stages.DoubleXp;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.PersonalOffers;
using BrivaRix.Common.Utils;
using Evtero;
using NLog;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Helpers;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Lobby.Model.PersonalOffers;
using Slots.Common.Lobby.Model.UserInfo;
using Slots.Common.Navigation;
using Slots.Common.Payments;
using GetUserInfoResponse = Slots.Common.Lobby.Model.UserInfo.GetUserInfoResponse;

namespace BrivaRix.Common.Stages.Panels
{
	public abstract class TopPanelControllerBase :
		IListener<UserInfoLoadedEvent>, IListener<PurchaseRestoredEvent>, IListener<PurchaseRestoreFailedEvent>,
		IListener<InboxUnreadMessagesEvent>, IListener<GameResumedEvent>, ITopPanelController
	{
		#region Fields

		/// <summary>
		/// Shared logger for every instance of this controller.
		/// </summary>
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();
		protected readonly TotalRewardController _totalRewardController;
		private readonly FeaturesChecker.FeaturesChecker _featuresChecker;
		protected readonly ITopPanel _topPanel;
		protected readonly GameSession _gameSession;
		protected readonly UserSettings _userSettings;
		protected readonly ScreenFactory _screenFactory;
		protected readonly IDeviceInfo _deviceInfo;
		protected readonly IApplicationMarketplace ApplicationMarketplace;
		protected readonly IComponentManager _componentManager;
		private readonly EventAggregator _eventAggregator;
		private readonly LobbyService _lobbyService;
		private readonly RequestFacade _requestFacade;
		private readonly PaymentPagesManager _paymentPagesManager;
		private readonly PaymentService _paymentService;
		private PersonalOfferSubStage _activePersonalOfferSubStage;

		/// <summary>
		/// Newest balance reported by the session; the display catches up to it through the
		/// count-up or when the coin animations finish.
		/// </summary>
		private long _lastCoins;

		/// <summary>
		/// Count-up animation for a balance increase; null when none is running.
		/// </summary>
		private Animator _balanceAnimator;
		private readonly CoinsAnimator _coinsAnimator;
		private readonly TutorialManager _tutorialManager;
		private readonly ApplicationEventsAggregator _applicationEventsAggregator;
		private readonly AccountRestorationManager _accountRestorationManager;
		private readonly PersonalOffersService _personalOffersService;
		private readonly StageFactory _stageFactory;
		private readonly CompatibilityManager _compatibilityManager;

		protected abstract StageBase Stage { get; }
		protected abstract void OnRelogin(SettingsPopupResultType logout);

		/// <summary>
		/// True while a purchased or free double XP period is running, so Update polls its end
		/// time.
		/// </summary>
		private bool _doubleXpActivated = false;
		private bool _isPanelVisible;
		/// <summary>
		/// True while a personal offer is on sale, so Update refreshes its countdown and hides it
		/// once it has expired.
		/// </summary>
		private bool _saleActivated;
		/// <summary>
		/// Set when a double XP purchase had to wait for a purchase restore; the restore handler
		/// reads it and then opens the purchase.
		/// </summary>
		private bool _isNeedShowBuyDoubleXp;
		/// <summary>
		/// Cancelled by Unload, which stops pending user info reloads; the catch blocks for
		/// OperationCanceledException absorb the result.
		/// </summary>
		protected CancellationTokenSource CancellationTokenSource = new CancellationTokenSource();

		#endregion

		protected TopPanelControllerBase(TotalRewardController totalRewardController,
			FeaturesChecker.FeaturesChecker featuresChecker, ITopPanel topPanel, GameSession gameSession,
			UserSettings userSettings, ScreenFactory screenFactory, IDeviceInfo deviceInfo,
			IApplicationMarketplace applicationMarketplace, IComponentManager componentManager,
			EventAggregator eventAggregator, LobbyService lobbyService, RequestFacade requestFacade,
			PaymentPagesManager paymentPagesManager, CoinsAnimator coinsAnimator, TutorialManager tutorialManager,
			ApplicationEventsAggregator applicationEventsAggregator, PersonalOffersService personalOffersService,
			StageFactory stageFactory, CompatibilityManager compatibilityManager, PaymentService paymentService)
		{
			_totalRewardController = totalRewardController;
			_featuresChecker = featuresChecker;
			_topPanel = topPanel;
			_gameSession = gameSession;
			_userSettings = userSettings;
			_screenFactory = screenFactory;
			_deviceInfo = deviceInfo;
			ApplicationMarketplace = applicationMarketplace;
			_componentManager = componentManager;
			_eventAggregator = eventAggregator;
			_lobbyService = lobbyService;
			_requestFacade = requestFacade;
			_paymentPagesManager = paymentPagesManager;
			_coinsAnimator = coinsAnimator;
			_tutorialManager = tutorialManager;
			_applicationEventsAggregator = applicationEventsAggregator;
			_personalOffersService = personalOffersService;
			_stageFactory = stageFactory;
			_compatibilityManager = compatibilityManager;
			_paymentService = paymentService;
			// Init is virtual and runs from this constructor, so an override runs before the body
			// of the derived constructor.
			Init();
		}

		#region Properties

		public bool IsPanelVisible
		{
			get { return _isPanelVisible; }
			set
			{
				// Setting the same value again does nothing, so repeated calls never add or remove
				// the scene object twice.
				if (value == _isPanelVisible)
				{
					return;
				}
				_isPanelVisible = value;
				_topPanel.Screen.SceneObject.BlockEvents = !value;
				_topPanel.Screen.SceneObject.Hidden = !value;
				if (value)
				{
					// The scene object is already unhidden at this point, so a duplicate insertion
					// only logs a warning and skips the Add.
					if (_componentManager.Contains(_topPanel.Screen.SceneObject))
					{
						Log.Warn("Top panel double insertion");
						return;
					}
					_componentManager.Add(_topPanel.Screen.SceneObject);
				}
				else
				{
					_componentManager.Remove(_topPanel.Screen.SceneObject, ComponentRemoveMode.Disable);
				}
			}
		}

		#endregion

		/// <summary>
		/// Fire-and-forget: the caller does not wait, and the toast removes itself 4000 ms after it
		/// is added.
		/// </summary>
		public async void ShowToast(string line0, string line1 = null, FastString state = null)
		{
			if (state == null)
			{
				// A null state falls back to the Show style.
				state = ShareToast.State.Show;
			}
			var toast = new ShareToast(_topPanel.Screen.ContentManager);
			toast.Load();
			// Placed at the right edge of the screen width, at the top.
			toast.SceneObject.Model.Position = new Vector2D(Static.Game.GraphicsDevice.CoordinateSystem.Width, 0);
			toast.SetTexts(line0, line1, state);
			_componentManager.Add(toast.SceneObject);
			await GameTimer.Wait(4000);
			_componentManager.Remove(toast.SceneObject, ComponentRemoveMode.ReadyToDeleteWhenNotInScene);
		}

		#region Init

		protected virtual void Init()
		{
			// Registers for every IListener interface on this class, so the Handle methods start
			// receiving events from here on.
			_eventAggregator.AddListener(this);

			_topPanel.Initialize(_gameSession);
			// The glow on the left button follows the TrButtonAnimation feature flag.
			_topPanel.EnableLeftButtonGlowEffect(
				_featuresChecker.IsEnabled(FeaturesChecker.FeatureType.TrButtonAnimation));

			_topPanel.OptionsClick += TopPanelOnOptionsClick;
			_topPanel.AboutClick += TopPanelOnAboutClick;
			_topPanel.RateUsClick += TopPanelOnRateUsClick;
			_topPanel.BuyCoinsClick += TopPanelOnBuyCoinsClick;
			_topPanel.PersonalOfferClick += TopPanelOnPersonalOfferClick;
			_topPanel.InboxClick += TopPanelOnInboxClick;
			_topPanel.TutorialClick += TopPanelOnTutorialClick;

			_gameSession.CoinsChanged += GameSessionOnCoinsChanged;
			_gameSession.LevelChanged += GameSessionOnLevelChanged;
			_gameSession.ExperienceChanged += GameSessionOnExperienceChanged;
			_personalOffersService.ActiveOfferChanged += PersonalOffersService_OnActiveOfferChanged;

			// Seeds _lastCoins so the first CoinsChanged animates only the difference from the
			// balance shown here.
			_lastCoins = _gameSession.CurrentCoins;
			_topPanel.UpdateCoins(_lastCoins);

			_coinsAnimator.CoinAnimationCompleted += CoinAnimationCompleted;
			_coinsAnimator.AllCoinsAnimationsCompleted += AllCoinsAnimationsCompleted;
			// The inbox entry is hidden when the compatibility manager disables the inbox.
			_topPanel.SetMenuItemsVisibility(!_compatibilityManager.DisableInbox,
				_tutorialManager.IsTutorialFeatureEnabled);

			// These also attach the double XP click when the feature allows buying it;
			// BuyDoubleXpClick is never wired here directly.
			UpdateDoubleXpState();
			UpdatePersonalOfferState();
		}

		protected virtual async void TopPanelOnTutorialClick()
		{
			await _tutorialManager.ShowTutorial(Stage.Screen);
		}

		private void GameSessionOnExperienceChanged(double d)
		{
			_topPanel.Redraw();
		}

		private void GameSessionOnLevelChanged(int i)
		{
			_topPanel.Redraw();
		}

		/// <summary>
		/// A new change ends any running count-up. The display jumps to the previous target, and
		/// the next count-up starts from there.
		/// </summary>
		private void GameSessionOnCoinsChanged(long coins)
		{
			if (_balanceAnimator != null)
			{
				_topPanel.UpdateCoins(_lastCoins);
				_balanceAnimator.Dispose();
				_balanceAnimator = null;
			}

			// While CoinsAnimator is running the display is left alone;
			// AllCoinsAnimationsCompleted later shows _lastCoins.
			if (!_coinsAnimator.IsAnimating)
			{
				var addition = coins - _lastCoins;
				var last = _lastCoins;
				// Only increases are animated. Example: with _lastCoins 1000 and coins 1500,
				// addition is 500, and the label shows 1000 + f as f goes from 0 to 500. A
				// decrease or no change is shown at once.
				if (addition > 0)
				{
					_balanceAnimator = new Animator();
					_balanceAnimator.LinearInterpolation(500, 0, addition, f =>
																		   {
																			   var next = last + (long)f;
																			   _topPanel.UpdateCoins(next);
																		   });
				}
				else
				{
					_topPanel.UpdateCoins(coins);
				}
			}
			// Updated in every case, including while the coin animator is busy.
			_lastCoins = coins;
		}

		#endregion

		#region TopPanel methods

		protected virtual async void TopPanelOnAboutClick()
		{
			try
			{
				var popup = await _screenFactory.AboutPopup();
				// Passes the application version and whether total reward is enabled to the popup.
				popup.WithOptions(_deviceInfo.ApplicationVersion).WithTrs(_totalRewardController.IsEnabled);

				await Stage.Screen.ShowModal(popup, CancellationToken.None);
			}
			catch (OperationCanceledException)
			{
			}
		}

		protected virtual void TopPanelOnInboxClick()
		{
			_eventAggregator.SendMessage<InboxShowEvent>();
		}

		protected virtual async void TopPanelOnOptionsClick()
		{
			try
			{
				var stage = _stageFactory.SettingsSubStage();
				var stageResult =
					await Stage.ShowSubStage(stage,
					   new SettingsSubStageParams(SettingsSubStageType.Settings));

				// Only these three results lead to a relogin, which the subclass handles; any
				// other result just closes the settings.
				switch (stageResult.Result)
				{
					case SettingsPopupResultType.ConnectToFacebook:
					case SettingsPopupResultType.AccountRestore:
					case SettingsPopupResultType.Logout:
						OnRelogin(stageResult.Result);
						break;
				}
			}
			catch (OperationCanceledException)
			{
			}
		}

		protected virtual void TopPanelOnBuyCoinsClick()
		{
			BuyCoins();
		}

		protected virtual void TopPanelOnPersonalOfferClick()
		{
			ShowPersonalOffer();
		}

		/// <summary>
		/// When a purchase restore is pending, the purchase is deferred: the flag is set and
		/// Handle(PurchaseRestoredEvent) calls BuyDoubleXp after restored coins are credited.
		/// </summary>
		protected virtual async void TopPanelOnBuyDoubleXpClick()
		{
			var userDbId = _gameSession.SessionInfo.userDbId;
			if (_paymentService.IsNeedRestore(userDbId))
			{
				_isNeedShowBuyDoubleXp = true;
				using (Static.OverlayManager.ShowGlobalOverlay())
				{
					await _paymentService.Restore(userDbId);
				}
			}
			else
			{
				BuyDoubleXp();
			}
		}

		protected virtual void TopPanelOnRateUsClick()
		{
			ApplicationMarketplace.OpenRatePage();
		}

		#endregion

		#region IUnloadable

		public virtual void Unload()
		{
			// Hides the panel first, so the top panel is removed from the component manager before
			// the handlers are detached.
			IsPanelVisible = false;

			_eventAggregator.RemoveListener(this);

			_topPanel.OptionsClick -= TopPanelOnOptionsClick;
			_topPanel.AboutClick -= TopPanelOnAboutClick;
			_topPanel.RateUsClick -= TopPanelOnRateUsClick;
			_topPanel.BuyCoinsClick -= TopPanelOnBuyCoinsClick;
			_topPanel.PersonalOfferClick -= TopPanelOnPersonalOfferClick;
			_topPanel.InboxClick -= TopPanelOnInboxClick;
			// Detached here even though Init does not attach it, because UpdateDoubleXpState may
			// have.
			_topPanel.BuyDoubleXpClick -= TopPanelOnBuyDoubleXpClick;
			_topPanel.TutorialClick -= TopPanelOnTutorialClick;

			_gameSession.CoinsChanged -= GameSessionOnCoinsChanged;
			_gameSession.LevelChanged -= GameSessionOnLevelChanged;
			_gameSession.ExperienceChanged -= GameSessionOnExperienceChanged;
			if (_balanceAnimator != null)
			{
				_balanceAnimator.Dispose();
				_balanceAnimator = null;
			}

			_coinsAnimator.CoinAnimationCompleted -= CoinAnimationCompleted;
			_coinsAnimator.AllCoinsAnimationsCompleted -= AllCoinsAnimationsCompleted;
			_personalOffersService.ActiveOfferChanged -= PersonalOffersService_OnActiveOfferChanged;
			_coinsAnimator.CancelAnimation();
			// Ends any pending CallAndRepeatWhileFails loops started by this controller.
			CancellationTokenSource.Cancel();
		}

		#endregion

		#region Buy coins

		/// <summary>
		/// Waits for payment pages under a blocking overlay, shows the buy coins sub-stage, credits
		/// the purchase, then raises the application events.
		/// </summary>
		public virtual async Task BuyCoins(TransactionSource transactionSource = TransactionSource.LobbyTopPanel)
		{
			using (Static.OverlayManager.ShowGlobalOverlay())
			{
				await _paymentPagesManager.WaitAsync();
			}
			var before = _gameSession.CurrentCoins;

			var stageResult =
				await Stage.ShowSubStage(_stageFactory.BuyCoinsSubStage(transactionSource),
					new BuyCoinsStageParams(_gameSession.UserInfo));

			// Coins are credited here only if the balance has not changed while the sub-stage was
			// open, so a purchase that already reached the session is not added again.
			if (stageResult.Amount > 0 && before == _gameSession.CurrentCoins)
			{
				await BoughtCoins(stageResult.Amount, stageResult.GoldenRoomRequested);
				await _applicationEventsAggregator.RaiseEvent(ApplicationEventType.BoughtCoins);
			}
			// Raised whether or not anything was bought.
			await _applicationEventsAggregator.RaiseEvent(ApplicationEventType.ClosePaymentPage);
		}

		/// <summary>
		/// Adds the coins to the session, which raises CoinsChanged and the count-up, and may
		/// switch to the golden room. The task is already complete, so awaiting it never suspends.
		/// </summary>
		protected virtual Task BoughtCoins(long amount, bool goldenRoomRequested)
		{
			_gameSession.AddToCoins(amount);
			if (goldenRoomRequested)
			{
				GoToGoldenRoom();
			}
			return Task.FromResult((object)null);
		}

		/// <summary>
		/// Does nothing here; subclasses that have a golden room override it.
		/// </summary>
		protected virtual void GoToGoldenRoom() { }

		#endregion

		#region Personal offer

		private async void ShowPersonalOffer()
		{
			await ShowPersonalOffer(_personalOffersService.ActiveGameOffer);
		}

		/// <summary>
		/// Shows nothing when there is no offer or the panel is hidden. The sub-stage is kept in a
		/// field while it is open so that PersonalOffersService_OnActiveOfferChanged can refresh
		/// it.
		/// </summary>
		private async Task ShowPersonalOffer(GameOffer gameOffer)
		{
			if (gameOffer != null && IsPanelVisible)
			{
				_activePersonalOfferSubStage = _stageFactory.PersonalOfferSubStage();
				_activePersonalOfferSubStage.SetOffer(gameOffer);
				var stageResult
					= await Stage.ShowSubStage(_activePersonalOfferSubStage, StageParamsBase.Empty);
				if (stageResult.Amount > 0)
				{
					await BoughtCoins(stageResult.Amount, stageResult.GoldenRoomRequested);
				}
				_activePersonalOfferSubStage = null;
			}
		}

		#endregion

		#region Double XP

		public async void BuyDoubleXp()
		{
			// A free double XP period blocks buying another one.
			if (_gameSession.DoubleXpFree)
			{
				return;
			}
			try
			{
				// After a successful purchase, user info is reloaded under an overlay, with
				// retries until it succeeds or Unload cancels it.
				var stageResult = await Stage.ShowSubStage(_stageFactory.BuyDoubleXpSubStage(), StageParamsBase.Empty);
				if (stageResult.Succeed)
				{
					using (Static.OverlayManager.ShowGlobalOverlay())
					{
						await _requestFacade.CallAndRepeatWhileFails(_lobbyService.GetUserInfoAsync, Stage.Screen,
									CancellationTokenSource.Token);
					}
				}
				// Checked even when the purchase did not succeed.
				if (stageResult.GoldenRoomRequested)
				{
					GoToGoldenRoom();
				}
			}
			catch (OperationCanceledException)
			{
			}
		}

		#endregion

		#region Listeners

		/// <summary>
		/// Each user info load rereads both the double XP feature and the personal offer end time.
		/// </summary>
		public void Handle(UserInfoLoadedEvent message)
		{
			UpdateDoubleXpState();
			UpdatePersonalOfferState();
		}


		/// <summary>
		/// Runs every frame. Both end checks compare against local DateTime.Now.
		/// </summary>
		public async void Update(GameTime time)
		{
			try
			{
				_paymentPagesManager.Update(time);

				if (_saleActivated)
				{
					if (_gameSession.PersonalOfferEndTime > DateTime.Now)
					{
						_topPanel.UpdateSaleTime();
					}
					else
					{
						// The offer countdown has expired, so the flag is cleared and the sale
						// badge is hidden without waiting for a service event.
						_saleActivated = false;
						_topPanel.UpdatePersonalOfferState(false);
					}
				}

				if (_doubleXpActivated)
				{
					if (_gameSession.DoubleXpEndTime > DateTime.Now)
					{
						_topPanel.UpdateDoubleXpTime();
					}
					else
					{
						// Cleared before the awaits below, so frames arriving while the popup is
						// open skip this branch and the end is handled only once.
						_doubleXpActivated = false;
						// A free period ends with a toast; a paid one ends with a modal popup.
						// Both are followed by a user info reload.
						if (_gameSession.DoubleXpFree)
						{
							_gameSession.DoubleXpFree = false;
							ShowToast("Free Double XP", "has ended", ShareToast.State.End);
						}
						else
						{
							var popup = await _screenFactory.DoubleXpEndPopup();
							await Stage.Screen.ShowModal(popup, CancellationToken.None);
						}
						await _requestFacade.CallAndRepeatWhileFails(_lobbyService.GetUserInfoAsync, Stage.Screen,
							CancellationTokenSource.Token);
					}
				}
			}
			catch (OperationCanceledException)
			{
			}
		}

		private void UpdateDoubleXpState()
		{
			// Detached first so that repeated calls never attach the handler twice; it is
			// reattached only in the Enabled case.
			_topPanel.BuyDoubleXpClick -= TopPanelOnBuyDoubleXpClick;

			var multiplier = _gameSession.UserInfo.GetFeature<XPMultiplier>();

			// If the user info has no XPMultiplier feature, the flag and the panel keep their
			// previous state.
			if (multiplier != null)
			{
				switch (multiplier.Status)
				{
					// Enabled means double XP can be bought: the buy button is active and no timer
					// runs.
					case FeatureStatus.Enabled:
						_doubleXpActivated = false;
						_topPanel.UpdateDoubleXpState(true, false);
						_topPanel.BuyDoubleXpClick += TopPanelOnBuyDoubleXpClick;
						break;
					// Activated means a period is running: the timer is shown and Update polls its
					// end.
					case FeatureStatus.Activated:
						_doubleXpActivated = true;
						_topPanel.UpdateDoubleXpState(true, true);
						break;
					default:
						_doubleXpActivated = false;
						_topPanel.UpdateDoubleXpState(false, false);
						break;
				}
			}
		}

		private void UpdatePersonalOfferState()
		{
			// Recomputed from the session end time, so an expired offer clears the badge.
			_saleActivated = _gameSession.PersonalOfferEndTime > DateTime.Now;
			_topPanel.UpdatePersonalOfferState(_saleActivated);
		}

		public void Handle(PurchaseRestoreFailedEvent message)
		{
			// Records a product-specific analytics event; other product types get none.
			switch (message.PaymentInfo.ProductType)
			{
				case ProductType.CoinsPack:
					Analytics.Instance.BuyCoinsRestoreFailed(message.PaymentInfo.Error);
					break;
				case ProductType.XPMultiplier:
					Analytics.Instance.BuyDoubleXpRestoreFailed(message.PaymentInfo.Error);
					break;
				case ProductType.PersonalOffer:
					Analytics.Instance.BuyPersonalOfferRestoreFailed(message.PaymentInfo.Error);
					break;
				case ProductType.ReplayBonusGame:
					Analytics.Instance.BuyReplayBonusGameRestoreFailed(message.PaymentInfo.Error);
					break;
			}

			// These four errors are also reported with the full payment info text.
			if (message.PaymentInfo.Error == PaymentError.InvalidReceiptValidation ||
				message.PaymentInfo.Error == PaymentError.StartRestore ||
				message.PaymentInfo.Error == PaymentError.ProductInactiveOrDeleted ||
				message.PaymentInfo.Error == PaymentError.DuplicateSignature)
			{
				Analytics.Instance.PaymentRestoreError(message.PaymentInfo.ToString());
			}
		}

		protected virtual void PurchaseRestoredUnlockMachine(int gameSubTypeId) { }

		/// <summary>
		/// Logs analytics, then handles the restore for the current user or remembers a restore
		/// that belongs to another user.
		/// </summary>
		public async void Handle(PurchaseRestoredEvent message)
		{
			Action another = null;
			// Any exception from the analytics calls is swallowed, so the restore itself still
			// goes ahead.
			try
			{
				switch (message.PaymentInfo.ProductType)
				{
					case ProductType.CoinsPack:
						Analytics.Instance.BuyCoinsRestoredOk(
							message.Cost.cost.ToString(CultureInfo.InvariantCulture),
							(int)Math.Round(message.Cost.cost));
						break;
					case ProductType.XPMultiplier:
						Analytics.Instance.BuyDoubleXpRestoredOk(
							message.Cost.cost.ToString(CultureInfo.InvariantCulture),
							(int)Math.Round(message.Cost.cost));
						break;
					case ProductType.PersonalOffer:
						Analytics.Instance.BuyPersonalOfferRestoredOk(
							message.Cost.cost.ToString(CultureInfo.InvariantCulture),
							(int)Math.Round(message.Cost.cost));
						break;
					case ProductType.ReplayBonusGame:
						Analytics.Instance.BuyReplayBonusGameRestoredOk(
							message.Cost.cost.ToString(CultureInfo.InvariantCulture),
							(int)Math.Round(message.Cost.cost));
						break;
					case ProductType.BonusGame:
						// The machine name is sent only when the cost carries unlock-machine info;
						// otherwise an empty string is sent.
						var unlockMachineCurrencyInfo = message.Cost as UnlockMachineCurrencyInfo;
						Analytics.Instance.BuyMachineRestoredOk(unlockMachineCurrencyInfo != null
							? unlockMachineCurrencyInfo.machineName
							: "", (int)Math.Round(message.Cost.cost));
						break;
				}
			}
			catch (Exception)
			{
				//ignore
			}

			if (message.PaymentInfo.UserDbId == _gameSession.SessionInfo.userDbId)
			{
				try
				{
					var popup = await _screenFactory.PurchaseRestoredPopup();

					await Stage.Screen.ShowModal(popup, CancellationToken.None);

					if (message.PaymentInfo.ProductType == ProductType.SBRRespin)
					{
						another = () =>
								  {
									  _eventAggregator.SendMessage(new CollectSBRRespinEvent());
								  };

						// The respin collection event is sent through Static.Game.MarshalAsync
						// after the popup closes.
						Static.Game.MarshalAsync(another);
					}
				}
				catch (OperationCanceledException)
				{
				}

				if (message.Cost is CoinsCurrencyInfo)
				{
					// The discounted quantity is cast to long, which drops any fraction.
					var quantity = (long)((CoinsCurrencyInfo)message.Cost).quantityWithDiscount;
					await BoughtCoins(quantity, false);

					// Resumes the double XP purchase deferred by TopPanelOnBuyDoubleXpClick; this
					// happens only for a restore that carries coins.
					if (_isNeedShowBuyDoubleXp)
					{
						_isNeedShowBuyDoubleXp = false;
						BuyDoubleXp();
					}
				}

				try
				{
					await _requestFacade.CallAndRepeatWhileFails(_lobbyService.GetUserInfoAsync, Stage.Screen,
						CancellationTokenSource.Token);
				}
				catch (OperationCanceledException)
				{
				}
			}
			else
			{
				// A restore for another account is recorded once in the settings list. The list is
				// assigned back to the property after it changes.
				var uidList = _userSettings.ShowPurchaseRestoreUserDbIds;
				if (!uidList.Contains(message.PaymentInfo.UserDbId))
				{
					uidList.Add(message.PaymentInfo.UserDbId);
					_userSettings.ShowPurchaseRestoreUserDbIds = uidList;
				}
			}
		}
		/// <summary>
		/// Reloads personal offers each time the game resumes.
		/// </summary>
		public async void Handle(GameResumedEvent message)
		{
			await _personalOffersService.Reload();
		}
		#endregion

		void IListener<InboxUnreadMessagesEvent>.Handle(InboxUnreadMessagesEvent message)
		{
			_topPanel.UpdateInbox(message.Count);
		}

		private Task PersonalOffersService_OnActiveOfferChanged(ActiveOfferChangedEvent message)
		{
			// A null offer means no sale, which clears the badge and stops Update from polling the
			// offer end time.
			var show = !ReferenceEquals(message.GameOffer, null);
			_saleActivated = show;
			_topPanel.UpdatePersonalOfferState(show);
			// Passes the new offer, which may be null, to the sub-stage that is currently open.
			if (_activePersonalOfferSubStage != null)
			{
				_activePersonalOfferSubStage.RefreshOffer(message.GameOffer);
			}
			if (message.ShowPopup)
			{
				// Returns the task of the popup flow, which completes only after the sub-stage
				// closes.
				return ShowPersonalOffer(message.GameOffer);
			}
			return TaskHelpers.CompletedTask;
		}

		/// <summary>
		/// Shows the newest balance once the coin animator is done, which covers changes it hid.
		/// </summary>
		private void AllCoinsAnimationsCompleted()
		{
			_topPanel.UpdateCoins(_lastCoins);
		}

		/// <summary>
		/// Each animated coin arrival briefly blinks the balance for 50 ms and shows the value that
		/// CoinsAnimator passes in.
		/// </summary>
		private async void CoinAnimationCompleted(long balanceToDisplay)
		{
			_topPanel.StartBlink();
			_topPanel.UpdateCoins(balanceToDisplay);
			await GameTimer.Wait(50);
			_topPanel.StopBlink();
		}
	}
}
