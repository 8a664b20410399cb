using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Facebook;
using NLog;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;

namespace Slots.Common.Authentication.SocialNetwork
{
    /// <summary>
    /// The social network is Facebook, reached through the platform's IFacebook, which is looked up
    /// at the first call and kept: its login requests report to it, so the one that logged in is
    /// the one that logs out. Facebook's errors come out as SocialNetworkException and its kinds.
    /// </summary>
    public class FacebookService : ISocialService
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private const string PublishRefusedKey = "FacebookPublishRefused";

        private static readonly List<string> ReadPermissions = new List<string> { FacebookPermission.EMAIL, FacebookPermission.FRIENDS };
        private static readonly List<string> PublishPermissions = new List<string> { FacebookPermission.PUBLISH };

        private readonly DynamicConfig _dynamicConfig;
        private readonly Func<IFacebook> _facebookFactory;
        private readonly IKeyValueStorage _storage;
        private IFacebook _facebook;

        public FacebookService(DynamicConfig dynamicConfig, Func<IFacebook> facebookFactory, IKeyValueStorage storage)
        {
            _dynamicConfig = dynamicConfig;
            _facebookFactory = facebookFactory;
            _storage = storage;
        }

        public bool IsLogged()
        {
            return GetFacebook().IsLogged();
        }

        /// <summary>
        /// A player who refused to let the game post is not offered sharing again until the next
        /// login.
        /// </summary>
        public bool IsSharingEnabled()
        {
            return IsLogged() && !_storage.Get<bool>(PublishRefusedKey);
        }

        public Task<bool> RestoreLogin()
        {
            return Call(async facebook =>
            {
                var session = await facebook.RestoreSessionFromCache();
                if (session == null)
                {
                    return false;
                }

                await facebook.OpenRestoredSession(session);
                return facebook.IsLogged();
            });
        }

        public async Task Login()
        {
            if (await RestoreLogin())
            {
                return;
            }

            await Call(facebook => facebook.Authenticate(ReadPermissions));
            _storage.Remove(PublishRefusedKey);
        }

        public async Task Logout()
        {
            await Call(facebook => facebook.Logout());
            _storage.Remove(PublishRefusedKey);
        }

        public async Task<SocialNetworkUserInfo> GetMe()
        {
            var user = await Call(facebook => facebook.DoRequestMe());
            return new SocialNetworkUserInfo
            {
                Id = user.Id,
                FirstName = user.FirstName,
                LastName = user.LastName,
                Email = user.Email
            };
        }

        public async Task<SocialNetworkFriend[]> GetFriends()
        {
            var friends = await Call(facebook => facebook.GetFriends());
            return friends.Select(friend => new SocialNetworkFriend(size => GetUserAvatarUri(friend.Id, size.Width, size.Height))
            {
                Id = friend.Id,
                Name = friend.Name
            }).ToArray();
        }

        /// <summary>
        /// Their ids only serve to invite them, so their pictures are the ones Facebook sent at the
        /// size asked.
        /// </summary>
        public async Task<SocialNetworkFriend[]> GetInvitableFriends(int width, int height, List<string> invitedFriends)
        {
            var friends = await Call(facebook => facebook.GetInvitableFriends(width, height, invitedFriends));
            return friends.Select(friend => new SocialNetworkFriend(size => friend.PictureUri)
            {
                Id = friend.Id,
                Name = friend.Name
            }).ToArray();
        }

        public Task InviteToApp(string message, bool showSelector, IList<string> friendIds)
        {
            return Call(facebook => facebook.ShowRequestDialog(message, friendIds, null, showSelector));
        }

        public Task<List<string>> CheckPermissions(List<string> permissions)
        {
            return Call(facebook => facebook.CheckPermissions(permissions));
        }

        public async Task<bool> IsPermissionsGranted(List<string> permissions)
        {
            return (await CheckPermissions(permissions)).Count == 0;
        }

        public Task RequestNewPermissions(List<string> permissions)
        {
            return Call(facebook => facebook.RequestNewPermissions(permissions));
        }

        public async Task PostToWall(PostToWallParams parameters)
        {
            if (!await IsPermissionsGranted(PublishPermissions))
            {
                try
                {
                    await RequestNewPermissions(PublishPermissions);
                }
                catch (SocialNetworkException)
                {
                    _storage.Put(PublishRefusedKey, true);
                    throw;
                }
            }

            var post = new Dictionary<string, object>
            {
                { "name", parameters.Title },
                { "picture", parameters.PictureUrl },
                { "link", parameters.LinkUrl },
                { "description", parameters.Description },
                { "actions", parameters.Action }
            };
            await Call(facebook => facebook.PostToWall(post));
        }

        public void LogFBEvent(string eventName)
        {
            GetFacebook().LogFBEvent(eventName);
        }

        public string GetUserAvatarUri(string userSnId, int width, int height)
        {
            return GetFacebook().GetUserAvatarUri(userSnId, width, height);
        }

        /// <summary>
        /// Facebook takes the application id of the config's stage.
        /// </summary>
        private IFacebook GetFacebook()
        {
            if (_facebook == null)
            {
                _facebook = _facebookFactory();
                _facebook.ApplicationID = _dynamicConfig.Get<string>("other:app_id");
            }

            return _facebook;
        }

        private async Task<T> Call<T>(Func<IFacebook, Task<T>> call)
        {
            var facebook = GetFacebook();
            try
            {
                return await call(facebook);
            }
            catch (Exception ex)
            {
                var error = ToSocialNetworkException(facebook, ex);
                if (error == null)
                {
                    throw;
                }

                Log.Warn("Facebook call failed: {0}", ex.Message);
                throw error;
            }
        }

        /// <summary>
        /// Facebook's errors come as they are, or as the OperationCanceledException of a login
        /// request (new permissions) around them. Other exceptions are not Facebook's answer and
        /// pass unchanged (null).
        /// </summary>
        private static SocialNetworkException ToSocialNetworkException(IFacebook facebook, Exception ex)
        {
            var error = ex as FacebookAppException ?? ex.InnerException as FacebookAppException;
            if (error == null)
            {
                return null;
            }

            if (facebook.IsNoInternetException(error))
            {
                return new SocialNetworkNoInternetException(error.Message, ex);
            }

            if (error is FacebookAppRemovedException)
            {
                return new SocialNetworkAppRemovedException(error.Message, ex);
            }

            return new SocialNetworkException(error.Message, ex);
        }
    }
}
