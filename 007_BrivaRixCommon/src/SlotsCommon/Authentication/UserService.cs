using System.Threading.Tasks;
using Slots.Common.AdExchange;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.Network;
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Authentication
{
    /// <summary>
    /// The game server's account calls: login, merge, logout, the profile the social network
    /// gives, account restore and notification settings. A login opens the session the other
    /// services use and announces it.
    /// </summary>
    public class UserService : ServiceBase
    {
        private const string Name = "UserService";
        private readonly IEventPublisher _eventPublisher;
        private readonly IAdxService _adxService;

        public UserService(SessionManager sessionManager, RequestManager requestManager, RequestFactory requestFactory,
            IEventPublisher eventPublisher, IAdxService adxService, IDeviceInfo deviceInfo)
            : base(sessionManager, requestManager, requestFactory)
        {
            _eventPublisher = eventPublisher;
            _adxService = adxService;
        }

        private Task<T> UserCall<T>(string method, params object[] namesAndValues)
        {
            return Call<T>(ServerEndpoint.Server, Name, method, namesAndValues);
        }

        public Task<PreLoginResponse> PreLoginAsync()
        {
            return RequestManager.SendAsync<PreLoginResponse>(RequestFactory.CreatePreLogin());
        }

        /// <summary>
        /// Logs in and, unless the client must be updated first, opens the session. A new player
        /// refreshes the install referral.
        /// </summary>
        public async Task<LoginResponse> LoginAsync(CredentialType credentialType, SocialNetworkUserInfo snUserInfo)
        {
            var response = await RequestManager.SendAsync<LoginResponse>(RequestFactory.CreateLogin(credentialType, snUserInfo));
            if (response.updateRequired)
                return response;
            SessionManager.Start(response.sessionInfo);
            _eventPublisher.SendMessage(new AuthenticationSessionChangedEvent(response.sessionInfo));
            if (response.newUser && _adxService != null)
                _adxService.RefreshAdXReferral();
            return response;
        }

        /// <summary>
        /// Moves the progress of the device's guest into the social account logged in.
        /// </summary>
        public Task MergeAsync()
        {
            return RequestManager.SendAsync<object>(RequestFactory.CreateForDevice(ServerEndpoint.Server, Name, "merge", SessionManager.SessionId));
        }

        public async Task LogoutAsync()
        {
            try
            {
                await UserCall<object>("logout");
            }
            finally
            {
                SessionManager.End();
            }
        }

        public Task UpdateAuthPropertiesAsync(SocialNetworkUserInfo snUserInfo)
        {
            return UserCall<object>("updateAuthProperties", "firstName", snUserInfo.FirstName, "lastName", snUserInfo.LastName,
                "email", snUserInfo.Email, "friendsCount", snUserInfo.GameFriendsCount);
        }

        /// <summary>
        /// Asks for an account-restore token to be mailed to the address.
        /// </summary>
        public Task SendRequestForToken(string email)
        {
            return UserCall<object>("sendRequestForToken", "email", email);
        }

        /// <summary>
        /// Moves the account the token was made for onto this device; a bad token is refused with
        /// -54 (expired), -56 (used), -57 (unknown) or -58 (the account on this device).
        /// </summary>
        public Task<RestoreAccountResponse> RestoreAccount(string token)
        {
            return RequestManager.SendAsync<RestoreAccountResponse>(
                RequestFactory.CreateForDevice(ServerEndpoint.Server, Name, "restoreAccount", SessionManager.SessionId, "token", token));
        }

        public Task SendNotificationEnabled(bool enabled, string deviceToken, string supplierToken)
        {
            return UserCall<object>("sendNotificationEnabled", "enabled", enabled, "deviceToken", deviceToken, "supplierToken", supplierToken);
        }
    }
}
