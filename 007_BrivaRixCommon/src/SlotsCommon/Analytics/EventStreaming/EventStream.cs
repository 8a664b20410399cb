using System.Collections.Generic;
using Slots.Common.DeviceInfo;

namespace Slots.Common.Analytics.EventStreaming
{
    /// <summary>
    /// The stream of the game's business events. Each posted event gets the player's and the
    /// device's ids and goes to analytics; an event marked unique goes once a run. Events posted
    /// before Initialize are dropped.
    /// </summary>
    public static class EventStream
    {
        private static readonly NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();
        private static readonly HashSet<string> SentUniqueEvents = new HashSet<string>();

        private static IDeviceInfo _deviceInfo;
        private static GameSession _gameSession;
        private static UserSettings _userSettings;
        private static IIdService _idService;

        public static void Initialize(IDeviceInfo deviceInfo, GameSession gameSession, UserSettings userSettings, IIdService idService)
        {
            _deviceInfo = deviceInfo;
            _gameSession = gameSession;
            _userSettings = userSettings;
            _idService = idService;
        }

        public static void PostEvent(EventInfo eventInfo)
        {
            if (_gameSession == null)
            {
                Log.Trace("Event stream not initialized, {0} dropped", eventInfo.EventName);
                return;
            }
            lock (SentUniqueEvents)
            {
                if (eventInfo.UniqueEvent && !SentUniqueEvents.Add(eventInfo.EventName))
                    return;
            }
            var sessionInfo = _gameSession.SessionInfo;
            var arguments = string.Format("user_id={0}&udid={1}&guid={2}&platform={3}&client_version={4}",
                sessionInfo != null ? sessionInfo.userDbId.ToString() : string.Empty,
                _idService.GetUdid(), _userSettings.Guid, _deviceInfo.PlatformType, _deviceInfo.ApplicationVersion);
            var eventArguments = eventInfo.ToString();
            if (eventArguments.Length > 0)
                arguments += "&" + eventArguments;
            Analytics.Instance.StreamEvent(eventInfo.EventName, arguments);
        }
    }
}
