using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Helpers;
using BrivaRix.Common.Managers;
using BrivaRix.Common.Managers.Plugins;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.DailyBonus;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Screens.Popups.Merge;
using BrivaRix.Common.Screens.Popups.MysteryGift;
using BrivaRix.Common.Screens.Popups.SuperBonus;
using Evtero;
using Evtero.ConstantBuffers;
using Evtero.Graphics;
using Slots.Common;
using Slots.Common.Authentication;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Authentication.UserMerge;
using Slots.Common.Cache;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Machines;
using Slots.Common.Navigation;
using Slots.Common.Plugin;
using Slots.Common.Utils;

namespace BrivaRix.Common
{
    public partial class ScreenFactory : IDisposable, IScreenFactory
    {
        private readonly FeaturesChecker.FeaturesChecker _featuresChecker;
        private readonly GameSession _gameSession;
        private readonly CoinsAnimator _coinsAnimator;
        private readonly UserSettings _userSettings;
        private readonly DynamicConfig _config;
        private readonly IBrowser _browser;
        private readonly CacheManager _streamManager;
        private readonly PluginsManager _pluginsManager;
        private readonly IMachineManager _machineManager;
        private readonly NavigationStackService _navigationStackService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IUserAvatarLoader _userAvatarLoader;
        private readonly ResourceManager _resourceManager;
        private readonly IClipboardManager _clipboardManager;
        private readonly VirtualKeyboardController _virtualKeyboardController;
        private readonly IDeviceInfo _deviceInfo;
        /// <summary>
        /// Holds at most one cached screen per concrete type. Every popup built as a GenericPopup
        /// shares the single GenericPopup key, whatever title or actions it carries.
        /// </summary>
        private readonly Dictionary<Type, Screen> _popupCache = new Dictionary<Type, Screen>();
        private TopPanel _topPanel;
        private IBottomPanel _bottomPanel;
        private DailyBonusScreen _dailyBonus;
        private Screens.Lobby.ILobbyScreen _preloadedLobbyScreen;
        private ISpecialAssetsManager _specialAssetsManager;
        private ISocialService _socialService;
        private IGameIconFactory _gameIconFactory;
        private BrivaRixGame _game;

        /// <summary>
        /// With this constructor every dependency stays null. Only Unload and ClearPopupCache, with
        /// nothing cached, work without them.
        /// </summary>
        public ScreenFactory()
        {
        }

		public ScreenFactory(FeaturesChecker.FeaturesChecker featuresChecker,
			GameSession gameSession, CoinsAnimator coinsAnimator,
			UserSettings userSettings, DynamicConfig config, IBrowser browser, CacheManager streamManager, 
			PluginsManager pluginsManager, IMachineManager machineManager,
			NavigationStackService navigationStackService, IEventAggregator eventAggregator, IUserAvatarLoader userAvatarLoader, ResourceManager resourceManager,
			IClipboardManager clipboardManager,
			VirtualKeyboardController virtualKeyboardController, IDeviceInfo deviceInfo, ISpecialAssetsManager specialAssetsManager, ISocialService socialService, BrivaRixGame game)
		{
			_featuresChecker = featuresChecker;
			_gameSession = gameSession;
			_coinsAnimator = coinsAnimator;
			_userSettings = userSettings;
			_config = config;
			_browser = browser;
			_streamManager = streamManager;
			_pluginsManager = pluginsManager;
			_machineManager = machineManager;
			_navigationStackService = navigationStackService;
			_eventAggregator = eventAggregator;
			_userAvatarLoader = userAvatarLoader;
			_resourceManager = resourceManager;
			_clipboardManager = clipboardManager;
			_virtualKeyboardController = virtualKeyboardController;
			_deviceInfo = deviceInfo;
			_specialAssetsManager = specialAssetsManager;
			_socialService = socialService;
			_game = game;
		}

        #region IScreenFactory

        /// <summary>
        /// Clears more than popups: the top and bottom panels are disposed too, so LoadPanels has
        /// to run again before they are shown.
        /// </summary>
        public void ClearPopupCache()
        {
            Unload();
        }

        /// <summary>
        /// Building each panel through its accessor creates it if it is missing, for example right
        /// after Unload. Then it loads the content for that panel.
        /// </summary>
        public void LoadPanels()
        {
            TopPanel().Screen.Load();
            BottomPanel().Load();
        }

        public void Initialize()
        {
            // Loads the shared popup atlas into the popup content manager, which every popup below
            // is built from. Call this before asking for the first popup.
            var popupManager = _resourceManager.GetPopupContentManager();
            popupManager.Load<Texture2D>("atlas.png");
        }

        public async Task<ReconnectPopup> SomethingWentWrong()
        {
            // Passes both flags as true. This is the only popup with a positional true in second
            // place, while the others leave it false or pass allowOverride by name.
            return await Get(() => new ReconnectPopup(_resourceManager.GetPopupContentManager()), true, true);
        }

        public async Task<AreYouSurePopup> CreateAreYouSurePopup(double maxWin, double sbrPriсe)
        {
            // maxWin and sbrPriсe reach the popup only through its constructor. With caching on,
            // the values used are those from whenever the instance was built. The parameter name
            // has a non-Latin letter, so callers that use named arguments must spell it the same
            // way.
            return await Get(() => new AreYouSurePopup(_resourceManager.GetPopupContentManager(), maxWin, sbrPriсe), false,true);
        }

        public async Task<TryAgainPopup> CreateTryAgainPopup()
        {
            return await Get(() => new TryAgainPopup(_resourceManager.GetPopupContentManager()));
        }

        public async Task<AppSoftUpdatePopup> AppSoftUpdatePopup()
        {
            return await Get(() => new AppSoftUpdatePopup(_resourceManager.GetPopupContentManager()));
        }

        public async Task<AppForceUpdatePopup> AppForceUpdatePopup()
        {
            return await Get(() => new AppForceUpdatePopup(_resourceManager.GetPopupContentManager()));
        }

        public async Task<GenericPopup> PPUpgradedPopup()
        {
            // The update button opens the store URL that DynamicConfig holds at the moment of the
            // click. The suspend callback is chosen once, from CanShowAppUpdate at build time.
            return await Get(
                () =>
                    new GenericPopup(Localization.Get("UpdateClientApp"), Localization.Get("APP_ProgressiveUpgrade_Desc"),
                        Localization.Get("Update"), new Action(() => _browser.Open(_config.ApplicationUpdate.PlayStoreUrl)),
                        onClosed: _eventAggregator.GetSuspendPopup(_featuresChecker.CanShowAppUpdate())), allowOverride: true);
        }

        public async Task<GenericPopup> NoInternetConnectionPopup(bool canRetry = true)
        {
            // The factory lambda runs only when a new popup is built. With allowOverride set,
            // canRetry changes just the button label, and the button reloads the current machine
            // either way.
            var _popup = await Get(
                () =>
                    new GenericPopup(Localization.Get("NoInternetConnection"), Localization.Get("ConnectionProblemsRetryLater"),
                        !canRetry ? Localization.Get("Ok") : Localization.Get("Retry"), () => _machineManager.ReloadCurrent()), allowOverride: true);
            // The handler is added after Get returns, outside the factory lambda. If Get ever
            // returns an instance it already holds, each call adds the handler once more.
            _popup.ShowingCompletedCallback += _eventAggregator.GetSuspendConnectionPopup();

            return _popup;
        }

        public async Task<GenericPopup> OfferIsNotValidRightNow()
        {
            return await Get(
                () =>
                    new GenericPopup(Localization.Get("OfferIsNotValidRightNow"), Localization.Get("OfferIsNotValidRightNowMessage"),
                        Localization.Get("Ok"), onClosed: _eventAggregator.GetSuspendPopup(_featuresChecker.CanShowPurchasePopup())));
        }

        public async Task<GenericPopup> PurchaseRestoredPopup()
        {
            return await Get(
                () =>
                    new GenericPopup(Localization.Get("PurchaseRestored"), Localization.Get("PurchaseRestoredMessage"),
                        Localization.Get("Ok"), onClosed: _eventAggregator.GetSuspendPopup(_featuresChecker.CanShowPurchasePopup())), allowOverride: true);
        }

        public async Task<GenericPopup> NotEnoughStoragePopup()
        {
            return await Get(
                () =>
                    new GenericPopup(Localization.Get("NotEnoughStorageTitle"), Localization.Get("NotEnoughStorageText"),
                        Localization.Get("Ok"),
                        onClosed: _eventAggregator.GetSuspendPopup(_featuresChecker.CanShowPurchasePopup())), allowOverride: true);
        }

        public async Task<GenericPopup> PurchaseSuccessfulPopup()
        {
            return await Get(
                () =>
                    new GenericPopup(Localization.Get("PurchaseSuccessful"), Localization.Get("PurchaseSuccessfulMessage"),
                        Localization.Get("Ok"), onClosed: _eventAggregator.GetSuspendPopup(_featuresChecker.CanShowPurchasePopup())), allowOverride: true);
        }

        public async Task<GenericPopup> PurchaseInProgressPopup()
        {
            return await Get(
                () =>
                    new GenericPopup(Localization.Get("PurchaseInProgress"), Localization.Get("PurchaseInProgressMessage"),
                        Localization.Get("Ok"), onClosed: _eventAggregator.GetSuspendPopup(_featuresChecker.CanShowPurchasePopup())), allowOverride: true);
        }

        public async Task<GenericPopup> PurchaseFailedPopup()
        {
            return await Get(
                () =>
                    new GenericPopup(Localization.Get("PurchaseFailed"), Localization.Get("PurchaseFailedMessage"),
                        Localization.Get("Ok"), onClosed: _eventAggregator.GetSuspendPopup(_featuresChecker.CanShowPurchasePopup())), allowOverride: true);
        }

        public async Task<GenericPopup> UpdateGooglePlayStorePopup()
        {
            return await Get(
                () =>
                    new GenericPopup(Localization.Get("UpdateGooglePlayStore"), Localization.Get("UpdateGooglePlayStoreMessage"),
                        Localization.Get("Ok"), onClosed: _eventAggregator.GetSuspendPopup(_featuresChecker.CanShowPurchasePopup())), allowOverride: true);
        }

        public async Task<GenericPopup> DeeplinkBonusErrorPopup(string errorText, string errorTitle = "")
        {
            return await Get(
                () =>
                {
                    // An empty errorTitle by default means the popup shows only the message text.
                    return new GenericPopup(errorTitle, errorText,
                        Localization.Get("Ok"), onClosed: _eventAggregator.GetSuspendPopup(_featuresChecker.CanShowPurchasePopup()));
                }, allowOverride: true);
        }

        public async Task<GenericPopup> DeeplinkBonusPopup(long amount, Slots.Common.Lobby.Model.Gifts.CouponType couponType)
        {
            return await Get(
                () =>
                {
                    // Only the SC coupon type takes the SCBonus title. Every other CouponType
                    // value falls through to the SweepsCashPurchased title, and amount fills the
                    // text in both.
                    string title = couponType == Slots.Common.Lobby.Model.Gifts.CouponType.SC ?
                                Localization.Get("SCBonus", amount) :
                                Localization.Get("SweepsCashPurchased", amount);
                    
                    return new GenericPopup(title, Localization.Get("CouponSuccessfulMessage"),
                        Localization.Get("Ok"), onClosed: _eventAggregator.GetSuspendPopup(_featuresChecker.CanShowPurchasePopup()));
                }, allowOverride: true);
        }

        public async Task<GenericPopup> DownloadOnMeteredConnection()
        {
            return await Get(
                () =>
                    new GenericPopup(Localization.Get("DownloadOnMeteredConnectionAlert"), Localization.Get("DownloadOnMeteredConnectionMessage"),
                        Localization.Get("Yes"),
                        closeButtonText: Localization.Get("No"),
                        closeAction: () =>
                        {
                            // The No button sets the CacheManager cancel flag, so pending
                            // downloads stop instead of running on a metered connection. Yes does
                            // nothing beyond closing.
                            _streamManager.UpdateCancel = true;
                        },
                        onClosed: _eventAggregator.GetSuspendPopup(_featuresChecker.CanShowMeteredConnectionPopup())), allowOverride: true);
        }

        public async Task<GenericPopup> UpdateToPlay()
        {
            return await Get(
                () =>
                    new GenericPopup(Localization.Get("NewVersion"), Localization.Get("Play"), Localization.Get("OK")), allowOverride: true);
        }

        public async Task<GenericPopup> UpdateIsRequiredPopup()
        {
            return await Get(
                () =>
                    new GenericPopup(Localization.Get("Oops"), Localization.Get("UpdateIsRequired"), Localization.Get("Restart"),
                        () => _pluginsManager.Notification.MandatorySpecial.ApplyUpdates(), true), allowOverride: true);
        }

        public async Task<GenericPopup> UpdateIsRecommendedPopup()
        {
            return await Get(
                () =>
                    new GenericPopup(Localization.Get("AlertUpdateSlot"), Localization.Get("WouldLikeToUpdateSlot"), Localization.Get("Play"),
                        () => _pluginsManager.Notification.NonMandatorySpecial.ApplyUpdates(), true), allowOverride: true);
        }

        public async Task<GenericPopup> ExitPopup()
        {
            return await Get(
                () =>
                {
                    // Animation is turned off so the exit prompt appears at once. The positional
                    // true and false come in the same order as in the update popups, and No is the
                    // close button text.
                    var popup = new GenericPopup(Localization.Get("AlertExitTitle"), Localization.Get("AlertExitMessage"),
                        Localization.Get("Yes"),
                        () => _gameSession.Exit(),
                        true, false, Localization.Get("No")) { IsAnimated = false };

                    return popup;
                }, allowOverride: true);
        }

        /// <summary>
        /// These properties build a new request on every read and pass cache set to true, so they
        /// go through the same per-type cache as the methods.
        /// </summary>
        public Task<CallToRatePopup> CallToRatePopup
        {
            get
            {
                return Get(() => new CallToRatePopup(_resourceManager.GetPopupContentManager()), allowOverride: true, cache: true);
            }
        }

        public Task<MergeNewUserPopup> MergeNewUserPopup
        {
            get
            {
                return Get(() => new MergeNewUserPopup(_resourceManager.GetPopupContentManager()), allowOverride: true, cache: true);
            }
        }

        public Task<MergeOldUserPopup> MergeOldUserPopup
        {
            get
            {
                return Get(() => new MergeOldUserPopup(_resourceManager.GetPopupContentManager()), allowOverride: true, cache: true);
            }
        }

        public async Task<GenericPopup> MergeLimitReachedPopup()
        {
            return await Get(
                () =>
                    new GenericPopup(Localization.Get("MAS_OutOfProfileAccessRefreshPopup_Title"),
                        Localization.Get("MAS_OutOfProfileAccessRefreshPopup_Desc"),
                        Localization.Get("Share"),
                        () =>
                        {
                            // Share hands off to the game to share the profile. flipButtons swaps
                            // where the share and cancel buttons sit.
                            _game.ShareProfile();
                        },
                        closeButtonText: Localization.Get("AppShareLimitedUsePopupCancel"),
                        flipButtons: true),
                        allowOverride: true);
        }

        public async Task<GenericPopup> PlayingAroundPopup()
        {
            return await Get(
                () =>
                    new GenericPopup(Localization.Get("PlayingAround"),
                        Localization.Get("PlayingAroundDesc"),
                        Localization.Get("Checkout"),
                        () => _browser.Open(_config.DesktopSiteUrl)), allowOverride: true);
        }

        public Task<GiftFreeSpinsPopup> GiftFreeSpinsPopup()
        {
            // Returns Get's task directly, with no await, so any failure surfaces when the caller
            // awaits it.
            return Get(() => new GiftFreeSpinsPopup(_resourceManager.GetPopupContentManager()), false, true);
        }

        public async Task<GenericPopup> RestorationTokenExpired()
        {
            return await Get(
                () =>
                    new GenericPopup(Localization.Get("UpdateSaveGameTitle"), Localization.Get("UpdateSaveGameMessage"),
                        Localization.Get("Ok"), onClosed: _eventAggregator.GetSuspendPopup(_featuresChecker.CanShowPurchasePopup())), allowOverride: true);
        }

        public async Task<GenericPopup> RestorationTokenWasAlreadyUsed()
        {
            return await Get(
                () =>
                    new GenericPopup(Localization.Get("SaveGameInUse"), Localization.Get("SaveGameInUseMessage"),
                        Localization.Get("Ok"), onClosed: _eventAggregator.GetSuspendPopup(_featuresChecker.CanShowPurchasePopup())), allowOverride: true);
        }

        public async Task<GenericPopup> RestorationTokenSameDevice()
        {
            return await Get(
                () =>
                    new GenericPopup(Localization.Get("DeviceAlreadyLinked"), Localization.Get("DeviceAlreadyLinkedMessage"),
                        Localization.Get("Ok"), onClosed: _eventAggregator.GetSuspendPopup(_featuresChecker.CanShowPurchasePopup())), allowOverride: true);
        }

        public async Task<GenericPopup> ClipboardSuccessPopup()
        {
            return await Get(
                () =>
                    new GenericPopup(Localization.Get("DoneAction"), Localization.Get("ClipboardSuccessPopup"),
                        Localization.Get("Ok"), onClosed: _eventAggregator.GetSuspendPopup(_featuresChecker.CanShowPurchasePopup())), allowOverride: true);
        }

        public async Task<GenericPopup> AccountSuccessfullyRestoredPopup()
        {
            return await Get(
                () =>
                    new GenericPopup(Localization.Get("AccountSuccessfullyRestoredTitle"), Localization.Get("PurchaseSuccessfulMessage"),
                        Localization.Get("Ok"), onClosed: _eventAggregator.GetSuspendPopup(_featuresChecker.CanShowPurchasePopup())), allowOverride: true);
        }

        #endregion

        /// <summary>
        /// Disposes every cached popup before emptying the dictionary, so no screen stays alive
        /// after its entry is gone. Clearing first would lose the references and leave the popups
        /// undisposed.
        /// </summary>
        private void ClearCache()
        {
            foreach (var item in _popupCache.Values)
            {
                item.Dispose();
            }
            _popupCache.Clear();
        }

        /// <summary>
        /// Releases the popup cache and both panels. Each panel field is set back to null after
        /// disposal, so a later TopPanel() or BottomPanel() call has no disposed instance to hand
        /// back, and a second Unload skips panels that are already gone.
        /// </summary>
        private void Unload()
        {
            ClearCache();

            if (_topPanel != null)
            {
                _topPanel.Dispose();
                _topPanel = null;
            }

            if (_bottomPanel != null)
            {
                _bottomPanel.Dispose();
                _bottomPanel = null;
            }
        }
    }
}
