/*
 * Builds and hands out the game's popups and panels from services passed in through the
 * constructor. Each popup is created through the Get helper, which takes a factory lambda and
 * optional flags and returns the popup as a Task. The simple notices instead fill one generic
 * popup with localized title, text and button labels. Initialize loads the shared atlas into the
 * popup content manager that every popup constructor here receives. LoadPanels loads the top and
 * bottom panels. ClearPopupCache disposes the cached popups and both panels and resets their
 * state.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Managers;
using BrivaRix.Common.Managers.Plugins;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.DailyBonus;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Screens.Popups.Merge;
using BrivaRix.Common.Screens.Popups.MysteryGift;
using BrivaRix.Common.Screens.Popups.SuperBonus;
using Evtero;
using Evtero.Graphics;
using Slots.Common;
using Slots.Common.Authentication;
using Slots.Common.Authentication.SocialNetwork;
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
        /// <summary>
        /// These services are assigned once by the full constructor and only read afterwards;
        /// _resourceManager supplies the content manager that every popup built here uses.
        /// </summary>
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
        /// Holds at most one popup per Type, since it is keyed by the popup's type; ClearCache
        /// disposes every value before emptying it.
        /// </summary>
        private readonly Dictionary<Type, Screen> _popupCache = new Dictionary<Type, Screen>();
        /// <summary>
        /// Unload disposes both panels and sets these back to null, so a second Unload skips them
        /// instead of disposing them twice.
        /// </summary>
        private TopPanel _topPanel;
        private IBottomPanel _bottomPanel;
        private DailyBonusScreen _dailyBonus;
        private Screens.Lobby.ILobbyScreen _preloadedLobbyScreen;
        /// <summary>
        /// Unlike the services above, these fields are not readonly, although the constructors
        /// shown here only set them during construction.
        /// </summary>
        private ISpecialAssetsManager _specialAssetsManager;
        private ISocialService _socialService;
        private IGameIconFactory _gameIconFactory;
        private BrivaRixGame _game;

        /// <summary>
        /// An instance built this way leaves every service field null, so any call here that
        /// reaches _resourceManager throws a NullReferenceException.
        /// </summary>
        public ScreenFactory()
        {
        }

		/// <summary>
		/// Stores each argument as given, with no null checks, so a null service only fails later
		/// when a popup or panel first uses it.
		/// </summary>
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
        /// Goes through Unload, so besides the cached popups it also disposes and clears the top
        /// and bottom panels.
        /// </summary>
        public void ClearPopupCache()
        {
            Unload();
        }

        /// <summary>
        /// The top panel is loaded through its Screen property and the bottom panel directly, top
        /// first, then bottom.
        /// </summary>
        public void LoadPanels()
        {
            TopPanel().Screen.Load();
            BottomPanel().Load();
        }

        /// <summary>
        /// Loads atlas.png as a Texture2D into the same popup content manager that every popup
        /// constructor here receives, so that texture is already in the manager when popups are
        /// built.
        /// </summary>
        public void Initialize()
        {
            var popupManager = _resourceManager.GetPopupContentManager();
            popupManager.Load<Texture2D>("atlas.png");
        }

        public async Task<ReconnectPopup> SomethingWentWrong()
        {
            // Passes both flags as true, so the popup is cached and loaded under the global
            // overlay.
            return await Get(() => new ReconnectPopup(_resourceManager.GetPopupContentManager()), true, true);
        }

        public async Task<AreYouSurePopup> CreateAreYouSurePopup(double maxWin, double sbrPrice)
        {
            // maxWin and sbrPrice reach the popup only through its constructor. With caching on,
            // the values used are those from whenever the instance was built. The parameter name
            // has a non-Latin letter, so callers that use named arguments must spell it the same
            // way.
            return await Get(() => new AreYouSurePopup(_resourceManager.GetPopupContentManager(), maxWin, sbrPrice), false,true);
        }

        /// <summary>
        /// Passes only the factory, so the caching and loading choices fall back to Get's default
        /// parameter values.
        /// </summary>
        public async Task<TryAgainPopup> CreateTryAgainPopup()
        {
            return await Get(() => new TryAgainPopup(_resourceManager.GetPopupContentManager()));
        }

        /// <summary>
        /// The generic notices below fill a generic popup with their title, text and buttons; the
        /// first button closes it with true, the second with false, so the caller acts on the
        /// choice.
        /// </summary>
        public async Task<GenericPopup> PPUpgradedPopup()
        {
            // The parentheses await the Task before WithTitle is called, because the With* calls
            // chain on the GenericPopup and not on the Task that GetGenericPopup returns.
            return (await GetGenericPopup()).WithTitle(Localization.Get("UpdateClientApp"))
                .WithText(Localization.Get("APP_ProgressiveUpgrade_Desc"))
                .WithButtons(Localization.Get("Update"));
        }

        public async Task<GenericPopup> NoInternetConnectionPopup(bool canRetry = true)
        {
            // canRetry changes just the button label; the caller retries when the popup closes
            // with true.
            return (await GetGenericPopup()).WithTitle(Localization.Get("NoInternetConnection"))
                .WithText(Localization.Get("ConnectionProblemsRetryLater"))
                .WithButtons(!canRetry ? Localization.Get("Ok") : Localization.Get("Retry"));
        }

        public async Task<GenericPopup> OfferIsNotValidRightNow()
        {
            // Like every single-button notice here, this one has one button, which closes the
            // popup with true.
            return (await GetGenericPopup()).WithTitle(Localization.Get("OfferIsNotValidRightNow"))
                .WithText(Localization.Get("OfferIsNotValidRightNowMessage"))
                .WithButtons(Localization.Get("Ok"));
        }

        public async Task<GenericPopup> PurchaseRestoredPopup()
        {
            return (await GetGenericPopup()).WithTitle(Localization.Get("PurchaseRestored"))
                .WithText(Localization.Get("PurchaseRestoredMessage"))
                .WithButtons(Localization.Get("Ok"));
        }

        public async Task<GenericPopup> NotEnoughStoragePopup()
        {
            return (await GetGenericPopup()).WithTitle(Localization.Get("NotEnoughStorageTitle"))
                .WithText(Localization.Get("NotEnoughStorageText"))
                .WithButtons(Localization.Get("Ok"));
        }

        public async Task<GenericPopup> PurchaseSuccessfulPopup()
        {
            return (await GetGenericPopup()).WithTitle(Localization.Get("PurchaseSuccessful"))
                .WithText(Localization.Get("PurchaseSuccessfulMessage"))
                .WithButtons(Localization.Get("Ok"));
        }

        public async Task<GenericPopup> PurchaseInProgressPopup()
        {
            return (await GetGenericPopup()).WithTitle(Localization.Get("PurchaseInProgress"))
                .WithText(Localization.Get("PurchaseInProgressMessage"))
                .WithButtons(Localization.Get("Ok"));
        }

        public async Task<GenericPopup> PurchaseFailedPopup()
        {
            return (await GetGenericPopup()).WithTitle(Localization.Get("PurchaseFailed"))
                .WithText(Localization.Get("PurchaseFailedMessage"))
                .WithButtons(Localization.Get("Ok"));
        }

        public async Task<GenericPopup> UpdateGooglePlayStorePopup()
        {
            return (await GetGenericPopup()).WithTitle(Localization.Get("UpdateGooglePlayStore"))
                .WithText(Localization.Get("UpdateGooglePlayStoreMessage"))
                .WithButtons(Localization.Get("Ok"));
        }

        public async Task<GenericPopup> DeeplinkBonusErrorPopup(string message, string title = "")
        {
            // An empty title by default means the popup shows only the message text.
            return (await GetGenericPopup()).WithTitle(title)
                .WithText(message)
                .WithButtons(Localization.Get("Ok"));
        }

        /// <summary>
        /// For example, amount 500 with CouponType.Coins gives Localization.Get("CoinsBonus", 500)
        /// as the title, while any other coupon type with 500 gives
        /// Localization.Get("FreeSpinsBonus", 500).
        /// </summary>
        public async Task<GenericPopup> DeeplinkBonusPopup(long amount, Slots.Common.Lobby.Model.Gifts.CouponType couponType)
        {
            // Only the Coins coupon type takes the CoinsBonus title. Every other CouponType value
            // falls through to the FreeSpinsBonus title, and amount fills the text in both.
            string title = couponType == Slots.Common.Lobby.Model.Gifts.CouponType.Coins ?
                        Localization.Get("CoinsBonus", amount) :
                        Localization.Get("FreeSpinsBonus", amount);

            // The body text is the same for both coupon types; only the title carries the amount.
            return (await GetGenericPopup()).WithTitle(title)
                .WithText(Localization.Get("CouponSuccessfulMessage"))
                .WithButtons(Localization.Get("Ok"));
        }

        public async Task<GenericPopup> DownloadOnMeteredConnection()
        {
            // Yes closes with true and the caller downloads; No closes with false.
            return (await GetGenericPopup()).WithTitle(Localization.Get("DownloadOnMeteredConnectionAlert"))
                .WithText(Localization.Get("DownloadOnMeteredConnectionMessage"))
                .WithButtons(Localization.Get("Yes"), Localization.Get("No"));
        }

        public async Task<GenericPopup> UpdateToPlay()
        {
            return (await GetGenericPopup()).WithTitle(Localization.Get("NewVersion"))
                .WithText(Localization.Get("Play"))
                .WithButtons(Localization.Get("OK"));
        }

        public async Task<GenericPopup> UpdateIsRequiredPopup()
        {
            return (await GetGenericPopup()).WithTitle(Localization.Get("Oops"))
                .WithText(Localization.Get("UpdateIsRequired"))
                .WithButtons(Localization.Get("Restart"));
        }

        public async Task<GenericPopup> UpdateIsRecommendedPopup()
        {
            return (await GetGenericPopup()).WithTitle(Localization.Get("AlertUpdateSlot"))
                .WithText(Localization.Get("WouldLikeToUpdateSlot"))
                .WithButtons(Localization.Get("Play"));
        }

        public async Task<GenericPopup> ExitPopup()
        {
            // Yes closes with true, No with false.
            return (await GetGenericPopup()).WithTitle(Localization.Get("AlertExitTitle"))
                .WithText(Localization.Get("AlertExitMessage"))
                .WithButtons(Localization.Get("Yes"), Localization.Get("No"));
        }

        /// <summary>
        /// Each read of the property calls Get again and returns a new Task. A synchronous
        /// exception from Get surfaces at the read itself, because the getter is not async and so
        /// does not wrap it in the Task.
        /// </summary>
        public Task<CallToRatePopup> CallToRatePopup
        {
            get
            {
                return Get(() => new CallToRatePopup(_resourceManager.GetPopupContentManager()), true);
            }
        }

        /// <summary>
        /// Follows the same pattern as CallToRatePopup, passing true as Get's second argument and
        /// leaving the third at its default.
        /// </summary>
        public Task<MergeNewUserPopup> MergeNewUserPopup
        {
            get
            {
                return Get(() => new MergeNewUserPopup(_resourceManager.GetPopupContentManager()), true);
            }
        }

        public Task<MergeOldUserPopup> MergeOldUserPopup
        {
            get
            {
                return Get(() => new MergeOldUserPopup(_resourceManager.GetPopupContentManager()), true);
            }
        }

        /// <summary>
        /// Share is the first button and closes with true; the cancel label is the second and
        /// closes with false, so the caller shares only on true.
        /// </summary>
        public async Task<GenericPopup> MergeLimitReachedPopup()
        {
            return (await GetGenericPopup()).WithTitle(Localization.Get("MAS_OutOfProfileAccessRefreshPopup_Title"))
                .WithText(Localization.Get("MAS_OutOfProfileAccessRefreshPopup_Desc"))
                .WithButtons(Localization.Get("Share"), Localization.Get("AppShareLimitedUsePopupCancel"));
        }

        public async Task<GenericPopup> PlayingAroundPopup()
        {
            return (await GetGenericPopup()).WithTitle(Localization.Get("PlayingAround"))
                .WithText(Localization.Get("PlayingAroundDesc"))
                .WithButtons(Localization.Get("Checkout"));
        }

        /// <summary>
        /// Returns Get's Task directly instead of awaiting it, so no async state machine is added
        /// here, and an exception thrown by Get before it returns a Task reaches the caller
        /// synchronously.
        /// </summary>
        public Task<GiftFreeSpinsPopup> GiftFreeSpinsPopup()
        {
            return Get(() => new GiftFreeSpinsPopup(_resourceManager.GetPopupContentManager()), false, true);
        }

        /// <summary>
        /// The three restoration-token notices differ only in their localization keys and each
        /// shows a single Ok button.
        /// </summary>
        public async Task<GenericPopup> RestorationTokenExpired()
        {
            return (await GetGenericPopup()).WithTitle(Localization.Get("UpdateSaveGameTitle"))
                .WithText(Localization.Get("UpdateSaveGameMessage"))
                .WithButtons(Localization.Get("Ok"));
        }

        public async Task<GenericPopup> RestorationTokenWasAlreadyUsed()
        {
            return (await GetGenericPopup()).WithTitle(Localization.Get("SaveGameInUse"))
                .WithText(Localization.Get("SaveGameInUseMessage"))
                .WithButtons(Localization.Get("Ok"));
        }

        public async Task<GenericPopup> RestorationTokenSameDevice()
        {
            return (await GetGenericPopup()).WithTitle(Localization.Get("DeviceAlreadyLinked"))
                .WithText(Localization.Get("DeviceAlreadyLinkedMessage"))
                .WithButtons(Localization.Get("Ok"));
        }

        public async Task<GenericPopup> ClipboardSuccessPopup()
        {
            return (await GetGenericPopup()).WithTitle(Localization.Get("DoneAction"))
                .WithText(Localization.Get("ClipboardSuccessPopup"))
                .WithButtons(Localization.Get("Ok"));
        }

        /// <summary>
        /// Reuses the PurchaseSuccessfulMessage text key under its own title, so changing that
        /// localized string changes both this popup and PurchaseSuccessfulPopup.
        /// </summary>
        public async Task<GenericPopup> AccountSuccessfullyRestoredPopup()
        {
            return (await GetGenericPopup()).WithTitle(Localization.Get("AccountSuccessfullyRestoredTitle"))
                .WithText(Localization.Get("PurchaseSuccessfulMessage"))
                .WithButtons(Localization.Get("Ok"));
        }
        #endregion

        /// <summary>
        /// Disposes every cached popup and then empties the dictionary. If one Dispose throws, the
        /// loop stops, Clear is skipped, and the cache keeps entries that are already disposed
        /// alongside ones that are not.
        /// </summary>
        private void ClearCache()
        {
            foreach (var item in _popupCache.Values)
            {
                // Dispose must not add to or remove from _popupCache, because changing a
                // Dictionary while enumerating its Values throws InvalidOperationException.
                item.Dispose();
            }
            _popupCache.Clear();
        }

        /// <summary>
        /// Clears the popups first, then the top panel, then the bottom panel. The null checks make
        /// a repeated call harmless: the cache is already empty and both panels are skipped.
        /// </summary>
        private void Unload()
        {
            ClearCache();

            if (_topPanel != null)
            {
                _topPanel.Dispose();
                // Setting the field to null after Dispose keeps a later Unload from disposing the
                // same panel again.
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
