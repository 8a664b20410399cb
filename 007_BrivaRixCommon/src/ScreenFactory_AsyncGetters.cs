/*
 * Builds popup screens and shows a global overlay while they load. Three getters each create a
 * popup from resource-manager content and await its LoadAsync inside an overlay scope. The
 * maintenance popup goes through the generic Get path instead. Get first checks a per-type popup
 * cache, then optionally shows an overlay, then GetPopup creates and loads the screen on a
 * thread-pool task and may cache it under its type.
 */
using BrivaRix.Common.Interfaces;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Screens.Popups.FacebookReward;
using BrivaRix.Common.Screens.Tutorial;
using System;
using System.Threading.Tasks;

namespace BrivaRix.Common
{
    public partial class ScreenFactory : IDisposable, IScreenFactory
    {
        #region async popup methods

        public async Task<FacebookRewardPopup> GetFacebookRewardPopupAsync()
        {
            // The await sits inside the using block, so the overlay stays up until LoadAsync
            // finishes or throws, then is disposed.
            using (Static.OverlayManager.ShowGlobalOverlay(""))
            {
                var facebookRewardPopup = new FacebookRewardPopup(_resourceManager.CommonContentManager, _coinsAnimator, _gameSession);
                await facebookRewardPopup.LoadAsync();
                return facebookRewardPopup;
            }
        }

        public async Task<TutorialPopup> GetTutorialPopupAsync()
        {
            using (Static.OverlayManager.ShowGlobalOverlay(""))
            {
                var tutorialPopup = new TutorialPopup(_resourceManager.GetPopupContentManager());
                await tutorialPopup.LoadAsync();
                return tutorialPopup;
            }
        }

        public async Task<TutorialInGamePopup> GetTutorialInGamePopupAsync()
        {
            using (Static.OverlayManager.ShowGlobalOverlay(""))
            {
                var tutorialInGamePopup = new TutorialInGamePopup(_resourceManager.GetPopupContentManager());
                await tutorialInGamePopup.LoadAsync();
                return tutorialInGamePopup;
            }
        }

        public async Task<MaintenanceModePopup> GetMaintenanceModePopup()
        {
            // Passes putInCache and isNeedShowOverlay as true: the first call builds and caches
            // the popup, and later calls return that same instance.
            return await Get(() => new MaintenanceModePopup(), true, true);
        }

        #endregion

        #region async Private methods

        private async Task<T> Get<T>(Func<T> screenFactory, bool putInCache = false, bool isNeedShowOverlay = false) where T : Screen
        {
            Log.Debug("ScreenFactory.Get<{0}>", typeof(T).Name);

            Screen screen;

            // On a cache hit the screen is returned at once, with no overlay and no new load.
            if (_popupCache.TryGetValue(typeof(T), out screen))
                return (T)screen;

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
            // Both the factory delegate and Load run on a thread-pool thread, not the caller's
            // thread.
            T result = await Task.Run(() =>
            {
                T screen = screenFactory();
                screen.Load();

                return screen;
            });

            Screen newPopup = result;

            // The cache key is the requested type T, which is the key the cache lookup in Get
            // checks.
            if (putInCache)
                _popupCache[typeof(T)] = newPopup;

            Log.Debug("ScreenFactory.Get<{0}> Completed", typeof(T).Name);

            return (T)newPopup;
        }

        #endregion
    }
}
