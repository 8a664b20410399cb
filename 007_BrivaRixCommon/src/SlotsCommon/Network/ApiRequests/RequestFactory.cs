using System.Collections.Generic;
using Slots.Common.AdExchange;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;

namespace Slots.Common.Network.ApiRequests
{
    /// <summary>
    /// Builds the server calls; login calls carry who this device and client are.
    /// </summary>
    public class RequestFactory
    {
        private readonly UserSettings _userSettings;
        private readonly IDeviceInfo _deviceInfo;
        private readonly IIdService _idService;

        public RequestFactory(UserSettings userSettings, IDeviceInfo deviceInfo, IIdService idService, GameSession gameSession, IAdxService adxService)
        {
            _userSettings = userSettings;
            _deviceInfo = deviceInfo;
            _idService = idService;
        }

        /// <summary>
        /// A call with its named arguments, given as name and value one after the other.
        /// </summary>
        public ApiRequest Create(ServerEndpoint endpoint, string service, string method, string session, params object[] namesAndValues)
        {
            var args = new Dictionary<string, object>();
            for (var i = 0; i + 1 < namesAndValues.Length; i += 2)
                args[(string)namesAndValues[i]] = namesAndValues[i + 1];
            return new ApiRequest(endpoint, service, method, session, args.Count == 0 ? null : args);
        }

        /// <summary>
        /// A call that also names this device's guest id.
        /// </summary>
        public ApiRequest CreateForDevice(ServerEndpoint endpoint, string service, string method, string session, params object[] namesAndValues)
        {
            var request = Create(endpoint, service, method, session, namesAndValues);
            var args = request.Args ?? new Dictionary<string, object>();
            args["authenticationGuid"] = _userSettings.AuthenticationGuid;
            return new ApiRequest(endpoint, service, method, session, args);
        }

        public ApiRequest CreatePreLogin()
        {
            return CreateForDevice(ServerEndpoint.Server, "UserService", "preLogin", null, "clientVersion", _deviceInfo.ApplicationVersion);
        }

        /// <summary>
        /// A login of the device's guest, or of the given social network player.
        /// </summary>
        public ApiRequest CreateLogin(CredentialType credentialType, SocialNetworkUserInfo snUserInfo)
        {
            var clientType = credentialType == CredentialType.Facebook ? _deviceInfo.SocialNetworkClientType : _deviceInfo.StandaloneClientType;
            var request = CreateForDevice(ServerEndpoint.Server, "UserService", "login", null,
                "credentialType", credentialType.ToString(), "clientVersion", _deviceInfo.ApplicationVersion, "clientType", (int)clientType, "udid", _idService.GetUdid(),
                "deviceName", _deviceInfo.DeviceName, "osName", _deviceInfo.OsName, "osVersion", _deviceInfo.OsVersion);
            if (snUserInfo != null)
            {
                request.Args["snId"] = snUserInfo.Id;
                request.Args["firstName"] = snUserInfo.FirstName;
                request.Args["lastName"] = snUserInfo.LastName;
                request.Args["email"] = snUserInfo.Email;
                request.Args["friendsCount"] = snUserInfo.GameFriendsCount;
            }
            return request;
        }
    }
}
