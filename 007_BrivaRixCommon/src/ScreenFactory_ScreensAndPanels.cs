/*
 * Builds and hands out the screens, panels and popups of the app, most of them loaded before they
 * are returned so that showing them does not stall. Popups go through Get, which first looks for
 * an instance cached under the requested type and otherwise calls GetPopup; GetPopup runs the
 * constructor and Load on a thread-pool thread and caches the result only when asked. The top
 * panel, bottom panel and game icon factory are created on first request and then reused from
 * fields. The lobby screen can be preloaded ahead of time and is handed over once, clearing the
 * field. The daily bonus screen is kept in a field until ReleaseDailyBonusScreen disposes it.
 */
using System;
using System.Threading.Tasks;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Managers;
using BrivaRix.Common.Managers.Plugins;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Contests;
using BrivaRix.Common.Screens.DailyBonus;
using BrivaRix.Common.Screens.Lobby;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Screens.Popups.Contests;
using BrivaRix.Common.Screens.Popups.FacebookReward;
using BrivaRix.Common.Screens.Popups.Friends;
using BrivaRix.Common.Screens.Popups.ServerSelection;
using BrivaRix.Common.Screens.Popups.SuperBonus;
using BrivaRix.Common.Screens.SuperBonus;
using BrivaRix.Common.Screens.Tutorial;
using Slots.Common;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.Machines;
using Slots.Common.Navigation;
using NLog;
using Slots.Common.Helpers;
using TotalRewardSocial = BrivaRix.Common.Screens.Popups.TotalRewardSocial;

namespace BrivaRix.Common
{
    public partial class ScreenFactory : IDisposable, IScreenFactory
    {
        /// <summary>
        /// One static logger is shared by every instance; Get and GetPopup write a debug line per
        /// request to it, and SuperBonus writes its profiling timing at Info level.
        /// </summary>
        private static readonly NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        public virtual async Task<DailyBonusScreen> DailyBonus()
        {
            // PreInitDailyBonus runs on a thread-pool thread and fills _dailyBonus, unless the
            // preloader has filled it already; ReleaseDailyBonusScreen frees it after use.
            await Task.Run(new Action(PreInitDailyBonus));
            return _dailyBonus;
        }

#region Super Bonus

        /// <summary>
        /// Unlike most popups, the screen is built and loaded on the calling thread, so this method
        /// does not return until that load has finished.
        /// </summary>
        public async Task<ISuperBonusScreen> SuperBonus()
        {
            SuperBonusScreen sbScreen;
            // The profiling scope covers both construction and Load, so the logged time includes
            // the whole preload.
            using (StopwatchHelper.Profile("SuperBonus preinit", Log.Info))
            {
                sbScreen = new SuperBonusScreen(_resourceManager.CommonContentManager, _socialService.IsSharingEnabled());
                    
                sbScreen.Load(); // Preload before showing, so we won't lag when anim starts
            }

            // The factory lambda returns the already built instance instead of constructing a new
            // one, so Get only wraps it in the usual task path.
            return await Get(() => sbScreen);
        }

#endregion

        /// <summary>
        /// The panel is created on first call and reused afterwards; all later callers share this
        /// one TopPanel instance.
        /// </summary>
        public virtual ITopPanel TopPanel()
        {
            return _topPanel ?? (_topPanel = new TopPanel(_navigationStackService, _resourceManager.CommonContentManager, _featuresChecker));
        }

        /// <summary>
        /// The panel is created once and reused for as long as the field holds it, like TopPanel.
        /// </summary>
        public virtual IBottomPanel BottomPanel()
        {
            if (_bottomPanel == null)
            {
                _bottomPanel = new BottomPanelV2(_resourceManager.CommonContentManager, _coinsAnimator);
            }
            
            return _bottomPanel;
        }

        /// <summary>
        /// Callers can invoke this early to pay the lobby load cost in advance; while an instance
        /// is already waiting, the call does nothing.
        /// </summary>
        public virtual void PreLoadLobbyScreen()
        {
            if (_preloadedLobbyScreen == null)
            {
                _preloadedLobbyScreen = new LobbyScreen(_pluginsManager, _machineManager, _resourceManager.GetLobbyContentManager(), GetGameIconFactory(), _featuresChecker, _game.ComponentManager);
                ((IScreen)_preloadedLobbyScreen).Load();
            }
        }
        
        /// <summary>
        /// The preloaded instance is handed over and the field is cleared, so each call returns a
        /// different screen. If nothing was preloaded, it is built and loaded synchronously here
        /// first.
        /// </summary>
        public virtual ILobbyScreen LobbyScreen()
        {
            PreLoadLobbyScreen();
            ILobbyScreen screen = _preloadedLobbyScreen;
            _preloadedLobbyScreen = null;
            return screen;
        }

        /// <summary>
        /// This popup loads from the friends content manager rather than the shared popup one.
        /// </summary>
        public Task<FriendsPopup> FriendsPopup()
        {
            return Get(() => new FriendsPopup(_resourceManager.GetFriendsContentManager()), false);
        }

        public Task<TotalRewardPopup> TotalRewardPopup()
        {
            return Get(() => new TotalRewardPopup(_resourceManager.GetPopupContentManager()));
        }

        public Task<TotalRewardSocial.TotalRewardForNewUserWelcomePopup> TotalRewardForNewUserWelcomePopup()
        {
            return Get(() => new TotalRewardSocial.TotalRewardForNewUserWelcomePopup(_resourceManager.GetPopupContentManager()));
        }

        public Task<TotalRewardSocial.TotalRewardForExistingUserWelcomePopup> TotalRewardForExistingUserWelcomePopup()
        {
            return Get(() => new TotalRewardSocial.TotalRewardForExistingUserWelcomePopup(_resourceManager.GetPopupContentManager()));
        }

        public Task<TotalRewardSocial.TotalRewardForNewUserSecondSessionWelcomePopup> TotalRewardForNewUserSecondSessionWelcomePopup()
        {
            return Get(() => new TotalRewardSocial.TotalRewardForNewUserSecondSessionWelcomePopup(_resourceManager.GetPopupContentManager()));
        }

        public Task<TotalRewardSocial.TotalRewardForNewUserWelcomeWithBonusPopup> TotalRewardForNewUserWelcomeWithBonusPopup()
        {
            return Get(() => new TotalRewardSocial.TotalRewardForNewUserWelcomeWithBonusPopup(_resourceManager.GetPopupContentManager()), false);
        }

        public Task<GoldenRoomUnlockedPopup> GoldenRoomUnlockedPopup()
        {
            return Get(() => new GoldenRoomUnlockedPopup(_resourceManager.GetPopupContentManager()));
        }

        public Task<ServicePopup> ServicePopup()
        {
            return Get(() => new ServicePopup(_resourceManager.GetPopupContentManager()), false);
        }

        public Task<ContestEnterPopup> ContestEnterPopup()
        {
            return Get(() => new ContestEnterPopup(_resourceManager.GetPopupContentManager()));
        }

        public Task<ContestEnterForSaUserPopup> ContestEnterForSaUserPopup()
        {
            return Get(() => new ContestEnterForSaUserPopup(_resourceManager.GetPopupContentManager()));
        }

        public Task<ContestFinishedPopup> ContestFinishedPopup()
        {
            return Get(() => new ContestFinishedPopup(_resourceManager.GetPopupContentManager()), false);
        }

        public Task<ContestFinishedWinPopup> ContestFinishedWinPopup()
        {
            return Get(() => new ContestFinishedWinPopup(_resourceManager.GetPopupContentManager()), false);
        }

        public Task<GiftSocialPopup> GiftBeSocialPopup()
        {
            return Get(() => new GiftSocialPopup(_resourceManager.GetPopupContentManager()));
        }

        /// <summary>
        /// Every popup method in this file gets its instance from Get, which returns a type-cached
        /// instance if one exists and otherwise builds and loads a new one off the calling thread.
        /// </summary>
        public async Task<ReconnectPopup> Reconnect()
        {            
            return await Get(() => new ReconnectPopup(_resourceManager.GetPopupContentManager()));            
        }

        public async Task<TryAgainPopup> TryAgain()
        {
            return await Get(() => new TryAgainPopup(_resourceManager.GetPopupContentManager()), false);            
        }

        /// <summary>
        /// Both values are captured by the lambda and passed to the constructor only when a new
        /// popup is actually built, not when a cached one is returned.
        /// </summary>
        public async Task<AreYouSurePopup> AreYouSure(double maxWin, double sbrPrice)
        {
            return await Get(() => new AreYouSurePopup(_resourceManager.GetPopupContentManager(), maxWin, sbrPrice), false);
        }

        public async Task<GenericPopup> GetGenericPopup()
        {
            return await Get(() => new GenericPopup(_resourceManager.GetPopupContentManager()));
        }

        /// <summary>
        /// T must have a public constructor taking a single content manager argument, because
        /// Activator.CreateInstance looks for that exact signature and throws if it is missing.
        /// </summary>
        public async Task<T> GetSimplePopup<T>() where T : UniversalSimplePopup
        {
            return await Get(() => Activator.CreateInstance(typeof(T), new object[]{_resourceManager.GetPopupContentManager()}) as T);
        }

        public Task<AppSoftUpdatePopup> AppSoftUpdatePopup()
        {
            return Get(() => new AppSoftUpdatePopup(_resourceManager.GetPopupContentManager()));
        }

        public Task<AppForceUpdatePopup> AppForceUpdatePopup()
        {
            return Get(() => new AppForceUpdatePopup(_resourceManager.GetPopupContentManager()));
        }

        public async Task<MaintenanceModePopup> MaintenanceModePopup()
        {
            return await Get(() => new MaintenanceModePopup(_resourceManager.GetPopupContentManager()));
        }

        /// <summary>
        /// The null check makes repeated calls harmless. Clearing the field lets the next
        /// DailyBonus call build a fresh screen.
        /// </summary>
        public void ReleaseDailyBonusScreen()
        {
            if (_dailyBonus != null)
            {
                _dailyBonus.Dispose();
                _dailyBonus = null;
            }
        }

        /// <summary>
        /// Unlike the other popups, this one loads from the common content manager and also
        /// receives the coins animator and game session.
        /// </summary>
        public async Task<FacebookRewardPopup> FacebookRewardPopup()
        {            
            return await Get(() => new FacebookRewardPopup(_resourceManager.CommonContentManager, _coinsAnimator, _gameSession));
        }

        /// <summary>
        /// Built and loaded synchronously on the calling thread; a new instance is returned on
        /// every call, with no caching.
        /// </summary>
        public ServerSelectorPopup ServerSelectorPopup()
        {
            var screen = new ServerSelectorPopup(_resourceManager.GetPopupContentManager());
            
            screen.Load(); // Preload before showing
            return screen;
        }
        
        public async Task<TutorialPopup> TutorialPopup()
        {
            return await Get(() => new TutorialPopup(_resourceManager.GetPopupContentManager()), false);
        }
        
        public async Task<TutorialInGamePopup> TutorialInGamePopup()
        {
            return await Get(() => new TutorialInGamePopup(_resourceManager.GetPopupContentManager()), false);
        }

        /// <summary>
        /// The panel is not loaded here, and each call asks the resource manager to create a
        /// separate contests content manager.
        /// </summary>
        public ContestPanel ContestPanel(IContestPanelEventHandler eventHandler)
        {
            return new ContestPanel(_resourceManager.CreateContestsContentManager(), eventHandler, _featuresChecker, _deviceInfo);
        }

        private async Task<T> Get<T>(Func<T> screenFactory, bool putInCache = false, bool isNeedShowOverlay = false) where T : Screen
        {
            Log.Debug("ScreenFactory.Get<{0}>", typeof(T).Name);

            Screen screen;

            // A cached instance is returned as is, without calling the factory or Load again. The
            // cache is keyed by the requested type T.
            if (_popupCache.TryGetValue(typeof(T), out screen))
                return (T)screen;

            // The overlay stays up until the awaited load completes, because the using block
            // disposes it only after GetPopup returns.
            if (isNeedShowOverlay)
            {
                using (Static.OverlayManager.ShowGlobalOverlay("ScreenFactory::Get<{0}>", typeof(T).Name))
                {
                    return await GetPopup(screenFactory, putInCache);
                }
            }

            return await GetPopup(screenFactory, putInCache);
        }

        private async Task<T> GetPopup<T>(Func<T> screenFactory, bool putInCache) where T : Screen
        {
            // Both the constructor and Load run on a thread-pool thread, so screen constructors
            // and Load must not depend on running on the caller's thread.
            T result = await Task.Run(() =>
            {
                T screen = screenFactory();
                screen.Load();

                return screen;
            });

            Screen newPopup = result;

            // Later Get calls for the same T return this instance only when putInCache was true;
            // otherwise every call produces a new screen.
            if (putInCache)
                _popupCache[typeof(T)] = newPopup;

            Log.Debug("ScreenFactory.Get<{0}> Completed", typeof(T).Name);

            return (T)newPopup;
        }

        /// <summary>
        /// The factory is created once, registered with the event aggregator at creation, and
        /// reused on later calls.
        /// </summary>
        public virtual IGameIconFactory GetGameIconFactory()
        {
            if (_gameIconFactory == null)
            {
                _gameIconFactory =
                    new GameIconFactory(_resourceManager.GetLobbyContentManager(), _machineManager, _pluginsManager,
                        Static.SoundManager, _featuresChecker, _game);

                _eventAggregator.AddListener(_gameIconFactory);
            }
                        
            return _gameIconFactory;
        }

        /// <summary>
        /// Only an existing factory is replaced. The old one is removed from the aggregator first
        /// so that it stops receiving events before the new one is registered.
        /// </summary>
        public void UpdateGameIconFactory() 
        {
            if (_gameIconFactory != null)
            {
                _eventAggregator.RemoveListener(_gameIconFactory);

                _gameIconFactory =
                    new GameIconFactory(_resourceManager.GetLobbyContentManager(), _machineManager, _pluginsManager,
                        Static.SoundManager, _featuresChecker, _game);

                _eventAggregator.AddListener(_gameIconFactory);
            }
        }

        /// <summary>
        /// Like ServerSelectorPopup, the screen is loaded synchronously and a new one is built on
        /// every call.
        /// </summary>
        public LoginScreen LoginScreen()
        {
            var loginScreen = new LoginScreen(_resourceManager.CommonContentManager);
            loginScreen.Load(); // Preload before showing, so we won't lag when anim starts

            return loginScreen;
        }

        /// <summary>
        /// Disposal forwards to Unload, so disposing the factory and unloading it do the same work.
        /// </summary>
        public void Dispose()
        {
            Unload();
        }
    }
}
