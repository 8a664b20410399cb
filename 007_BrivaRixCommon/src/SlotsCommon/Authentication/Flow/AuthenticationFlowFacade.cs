using System;
using System.Threading.Tasks;
using BrivaRix.Common.Stages;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Exceptions;
using Slots.Common.Network;

namespace Slots.Common.Authentication.Flow
{
    /// <summary>
    /// The login flow: logs the device's guest or the social network player in with the game
    /// server, keeps the outcome on the game session and announces the new state. A device logs in
    /// again the way it last did, until the player logs out.
    /// </summary>
    public class AuthenticationFlowFacade
    {
        private readonly UserService _userService;
        private readonly UserSettings _userSettings;
        private readonly ISocialService _socialService;
        private readonly GameSession _gameSession;
        private readonly IEventAggregator _eventAggregator;
        private readonly SessionManager _sessionManager;
        private readonly INetworkConnectionManager _networkConnectionManager;

        public AuthenticationFlowFacade(UserService userService, UserSettings userSettings, ISocialService socialService, GameSession gameSession,
            IEventAggregator eventAggregator, SessionManager sessionManager, INetworkConnectionManager networkConnectionManager)
        {
            _userService = userService;
            _userSettings = userSettings;
            _socialService = socialService;
            _gameSession = gameSession;
            _eventAggregator = eventAggregator;
            _sessionManager = sessionManager;
            _networkConnectionManager = networkConnectionManager;
        }

        /// <summary>
        /// At start: a client the server no longer lets in must update; a device that was logged
        /// in logs in again the same way; otherwise the player chooses, told what a social login
        /// earns.
        /// </summary>
        public async Task<LoginFlowResult> PreLoginFlowAsync()
        {
            EnsureNetwork();
            var preLogin = await _userService.PreLoginAsync();
            _gameSession.FacebookRewardCoins = preLogin.facebookRewardCoins;
            if (preLogin.updateRequired)
                return new ClientOutOfDateResult { UpdateIsRequired = true };

            var last = _userSettings.LastCredentialType;
            if (last == CredentialType.Facebook && _socialService.IsLogged())
                return await LoginWithAsync(CredentialType.Facebook);
            if (last == CredentialType.Guest && !string.IsNullOrWhiteSpace(_userSettings.AuthenticationGuid))
                return await LoginWithAsync(CredentialType.Guest);

            return new ChooseCredentialsResult { Coins = preLogin.facebookRewardCoins, IsReturningUser = preLogin.returningUser };
        }

        /// <summary>
        /// Logs in with the given credentials. A social login whose device guest has progress ends
        /// in a merge offer (the session is open by then).
        /// </summary>
        public async Task<LoginFlowResult> LoginWithAsync(CredentialType credentialType)
        {
            EnsureNetwork();
            SocialNetworkUserInfo snUserInfo = null;
            if (credentialType == CredentialType.Facebook)
                snUserInfo = await GetSocialNetworkUserInfo();

            var response = await _userService.LoginAsync(credentialType, snUserInfo);
            if (response.updateRequired)
                return new ClientOutOfDateResult { UpdateIsRequired = true };

            var state = credentialType == CredentialType.Facebook ? AuthenticationState.Authenticated : AuthenticationState.Anonym;
            _userSettings.LastCredentialType = credentialType;
            _gameSession.SessionInfo = response.sessionInfo;
            _gameSession.AuthenticationState = state;
            _gameSession.WelcomeBonus = response.welcomeBonus;
            _gameSession.WelcomeBonusSocial = response.welcomeBonusSocial;
            _gameSession.SetCoins(response.balance);
            _eventAggregator.SendMessage(new AuthenticationStateChangedEvent(state));

            var merge = response.merge;
            if (merge != null && (merge.mergeAvailable || merge.mergeLimitReached))
            {
                return new MergeFlowResult
                {
                    IsMergeAvailable = merge.mergeAvailable,
                    MergeLimitReached = merge.mergeLimitReached,
                    MergeResultInfo = merge,
                    SnUserInfo = snUserInfo
                };
            }
            return new SuccessfullLoginResult(state) { IsNewUser = response.newUser, IsReturningUser = response.returningUser };
        }

        /// <summary>
        /// Moves the device guest's progress into the social account logged in.
        /// </summary>
        public Task MergeAsync()
        {
            return _userService.MergeAsync();
        }

        /// <summary>
        /// A social login over the current screen, as the lobby's connect button asks for: the
        /// stage shown logs in again with the social network, as the Be Social popup's connect
        /// does (the pre-lobby with its merge offer, then the player's account); a login that
        /// fails or that the player backs out of leaves it as it was.
        /// </summary>
        public Task ModalLogin()
        {
            return ((IReloginable)BrivaRix.Common.Static.Get<StageManager>().CurrentStage).ReloginInSocialNetworkMode();
        }

        /// <summary>
        /// Ends the session and the social login, with the profile kept from it; the next start
        /// lets the player choose again.
        /// The device keeps its guest id, so its guest account stays its own.
        /// </summary>
        public async Task LogoutAsync()
        {
            _userSettings.LastCredentialType = null;
            try
            {
                if (_sessionManager.SessionId != null)
                    await _userService.LogoutAsync();
            }
            catch (AppException)
            {
            }
            if (_socialService.IsLogged())
                await _socialService.Logout();
            _userSettings.SocialNetworkUserInfo = null;
            _gameSession.SessionInfo = null;
            _gameSession.AuthenticationState = AuthenticationState.NotLogged;
            _eventAggregator.SendMessage(new AuthenticationStateChangedEvent(AuthenticationState.NotLogged));
        }

        /// <summary>
        /// Logs in with the social network when needed and reads the player's profile there, kept
        /// in the user settings. A social login that fails or gives no profile is an
        /// AuthenticationFlowException.
        /// </summary>
        public async Task<SocialNetworkUserInfo> GetSocialNetworkUserInfo()
        {
            SocialNetworkUserInfo me;
            try
            {
                if (!_socialService.IsLogged())
                    await _socialService.Login();
                me = await _socialService.GetMe();
            }
            catch (Exception e) when (!(e is AppException) && !(e is OperationCanceledException))
            {
                throw new AuthenticationFlowException("Social network login failed", e);
            }
            if (me == null || string.IsNullOrEmpty(me.Id))
                throw new AuthenticationFlowException("The social network gave no profile");

            _userSettings.SocialNetworkUserInfo = me;
            return me;
        }

        /// <summary>
        /// Sends the profile kept in the user settings (names, email, friends count) to the server.
        /// </summary>
        public Task UpdateAuthPropertiesAsync()
        {
            var snUserInfo = _userSettings.SocialNetworkUserInfo;
            if (snUserInfo == null)
                return Task.CompletedTask;
            _userSettings.SocialNetworkUserInfo = snUserInfo;
            return _userService.UpdateAuthPropertiesAsync(snUserInfo);
        }

        private void EnsureNetwork()
        {
            if (_networkConnectionManager.ConnectionType == NetworkConnection.None)
                throw new NoResponseException("No network connection");
        }
    }
}
