/*
 * Loads the signed-in user's social network avatar as a sprite scene object. LoadAsync checks that
 * social user info exists and that the session holds a full profile. LoadAvatarAsync then asks the
 * social service for an image URI at the requested size. It loads that image through a lazily
 * created HTTP content manager backed by the cache manager. A failure at any step comes back as a
 * null sprite rather than an exception.
 */
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Slots.Common;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Cache;
using Slots.Common.Content;
using Slots.Common.DeviceInfo;
using Slots.Common.Plugin;
using System.Threading.Tasks;
using BrivaRix.Common.Utils;

namespace BrivaRix.Common
{
    public class UserAvatarLoader : IUserAvatarLoader
    {
        private readonly CacheManager _cachedStreamManager;
        private readonly UserSettings _userSettings;
        private readonly ISocialService _socialService;
        private readonly GameSession _gameSession;
        private HttpContentManager _iconContentManager;

        public UserAvatarLoader(CacheManager cachedStreamManager, UserSettings userSettings, ISocialService socialService, GameSession gameSession)
        {
            _cachedStreamManager = cachedStreamManager;
            _userSettings = userSettings;
            _socialService = socialService;
            _gameSession = gameSession;
        }

        #region Implementation of IUserAvatarLoader

        /// <summary>
        /// Created on first access from whatever Static.Game holds at that moment plus the cache
        /// manager, then reused for every avatar this loader fetches.
        /// </summary>
        public HttpContentManager IconContentManager
        {
            get
            {
                if (_iconContentManager == null)
                {
                    _iconContentManager = new HttpContentManager(Static.Game, _cachedStreamManager);
                }

                return _iconContentManager;
            }
        }

        public Task<SpriteSceneObject> LoadAsync(Size size)
        {
            // A missing social profile or a session short of FullProfile gets a completed task
            // with null, and no request is made.
            if (_userSettings.SocialNetworkUserInfo == null || _gameSession.AuthenticationState != AuthenticationState.FullProfile)
            {
                return Task.FromResult<SpriteSceneObject>(null);
            }

            return LoadAvatarAsync(size, _userSettings.SocialNetworkUserInfo.Id);
        }

        /// <summary>
        /// Loads any social user's avatar by id. The catch turns every exception, including a
        /// failed load, into a null result, so callers must check for null.
        /// </summary>
        public async Task<SpriteSceneObject> LoadAvatarAsync(Size size, string snId)
        {
            try
            {
                var imageUrl = _socialService.GetUserAvatarUri(snId, size.Width, size.Height);
                var sceneObject = new SpriteSceneObject(Static.Game, IconContentManager, imageUrl);

                sceneObject.Sprite.DimensionSource = Evtero.Graphics.DimensionSource.Frame;
                // The requested size goes into the URI and is also forced onto the model.
                sceneObject.Model.Size = size;

                await sceneObject.LoadAsync();

                return sceneObject;
            }
            catch
            {
                return null;
            }
        }

        #endregion
    }
}
