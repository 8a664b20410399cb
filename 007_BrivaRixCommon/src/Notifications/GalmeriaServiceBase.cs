/*
 * Bridges app events to a push and inbox provider that subclasses implement through the abstract
 * members. Initialize loads saved settings and calls BeginInitialization, and the subclass then
 * calls CompleteInitialization. If the service is enabled at that moment, tags and alias are
 * synced on a pool thread. Event handlers keep local tags, alias and custom fields, then push them
 * through the Sync methods. Those methods do nothing unless both _serviceEnabled and _initialized
 * are true.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NLog;
using Slots.Common;
using Slots.Common.Authentication;
using Slots.Common.Authentication.Flow;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Lobby.Model;
using Slots.Common.Notifications;

namespace BrivaRix.Common.Notifications
{
    public abstract class GalmeriaServiceBase :
        IGalmeriaService,
        IListener<NotificationsEnabledChangedEvent>,
        IListener<InboxRefreshEvent>,
        IListener<InboxShowEvent>,
        IListener<InboxShowPendingRichEvent>,
        IListener<AuthenticationStateChangedEvent>,
        IListener<Slots.Common.Authentication.AuthenticationSessionChangedEvent>,
        IListener<UserInfoLoadedEvent>,
        IListener<GameResumedEvent>,
        IListener<SaleEvent>
    {
        private readonly Slots.Common.Authentication.UserService _userService;
        protected static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly IEventAggregator _eventAggregator;
        protected readonly DynamicConfig Config;
        private readonly UserSettings _userSettings;
        private readonly CompatibilityManager _compatibilityManager;

        /// <summary>
        /// Gates every provider call: inbox, unread count, token and each sync.
        /// </summary>
        private bool _serviceEnabled;
        /// <summary>
        /// Initialize returns early while this or _initialized is set, so it runs at most once
        /// until CompleteInitialization.
        /// </summary>
        private bool _initializing;
        private bool _initialized;
        private bool _pushEnabled;
        private string _deviceToken;
        /// <summary>
        /// Set by Initialize and cleared by the next SyncDeviceTags, which then reconciles the paid
        /// and not_paid tags from the remote set.
        /// </summary>
        private bool _firstTimeSyncHack;

        /// <summary>
        /// The tag set the device should end up with. The list itself is the lock object, because
        /// handlers and pool-thread syncs touch it.
        /// </summary>
        private readonly List<string> _localTags = new List<string>(4);
        /// <summary>
        /// Empty until a session event arrives, and SyncDeviceAlias skips an empty alias.
        /// </summary>
        private string _localAlias = string.Empty;

        /// <summary>
        /// Holds a fixed set of three keys with null values. Saved values are merged into these
        /// keys only.
        /// </summary>
        private readonly Dictionary<string, string> _localCustomFields =
            new Dictionary<string, string>
        {
            {"FirstName", null},
            {"Level", null},
            {"Country", null}
        };

        public abstract string SupplierToken { get; }
        protected abstract string SecretKey { get; }

        protected GalmeriaServiceBase(
            Slots.Common.Authentication.UserService userService,
            IEventAggregator eventAggregator,
            DynamicConfig config,
            UserSettings userSettings,
            CompatibilityManager compatibilityManager)
        {
            _userService = userService;
            _eventAggregator = eventAggregator;
            Config = config;
            _userSettings = userSettings;
            _compatibilityManager = compatibilityManager;
        }

        /// <summary>
        /// The subclass must later call CompleteInitialization. Until then, every sync returns
        /// early.
        /// </summary>
        protected abstract void BeginInitialization(bool notificationsEnabled);
        protected abstract void ShowPendingRichMessage();
        protected abstract int GetNumberOfUnreadMessages();
        protected abstract void ShowInbox();
        protected abstract void RefreshInbox();
        protected abstract string[] GetDeviceTags();
        protected abstract bool UpdateDeviceTags(string[] tagsToAdd, string[] tagsToRemove);
        protected abstract string GetDeviceAlias();
        protected abstract bool UpdateDeviceAlias(string alias);
        protected abstract void UpdateDeviceCustomFields(Dictionary<string, string> fields);

        protected bool Initialized { get { return _initialized; } }

        public bool ServiceEnabled { get { return _serviceEnabled; } }
        public bool NotificationsEnabled { get; private set; }

        /// <summary>
        /// Returns 0 without asking the provider while the service is disabled.
        /// </summary>
        public int UnreadMessages { get { return _serviceEnabled ? GetNumberOfUnreadMessages() : 0; } }

        /// <summary>
        /// Returns an empty string when the service is disabled or GetDeviceToken returns null.
        /// </summary>
        public string DeviceToken { get { return _serviceEnabled ? GetDeviceToken() ?? string.Empty : string.Empty; } }
        public string LocalAlias { get { return _localAlias; } }

        public void Initialize()
        {
            if (_initializing || _initialized)
            {
                return;
            }

            _initializing = true;
            NotificationsEnabled = _userSettings.NotificationsEnabled;
            foreach (var customField in _userSettings.GalmeriaCustomFields)
            {
                // Saved fields with keys outside the three known ones are ignored.
                if (_localCustomFields.ContainsKey(customField.Key))
                {
                    _localCustomFields[customField.Key] = customField.Value;
                }
            }

            _firstTimeSyncHack = true;
            Log.Debug("BeginInitialization()");
            BeginInitialization(_userSettings.NotificationsEnabled);
        }

        public void SetServiceEnabled(bool serviceEnabled)
        {
            _serviceEnabled = serviceEnabled;
        }

        async void IListener<NotificationsEnabledChangedEvent>.Handle(NotificationsEnabledChangedEvent message)
        {
            // The setting and property are updated before either call below, so they hold even if
            // the hook or the send fails.
            _userSettings.NotificationsEnabled = message.Enabled;
            NotificationsEnabled = message.Enabled;
            try
            {          
                OnNotificationEnabledChanged(message.Enabled);
            }
            catch (Exception e)
            {
                Log.ErrorException("Failed to handle notification enabled change.", e);
            }

            // This block is separate, so the server is told even when OnNotificationEnabledChanged
            // threw.
            try
            {

                await _userService.SendNotificationEnabled(message.Enabled, DeviceToken, SupplierToken);
            }
            catch (Exception e)
            {
                Log.ErrorException("Failed to send notification enabled.", e);
            }
        }

        void IListener<InboxRefreshEvent>.Handle(InboxRefreshEvent message)
        {
            Refresh();
        }

        void IListener<InboxShowEvent>.Handle(InboxShowEvent message)
        {
            if (_serviceEnabled)
            {
                Log.Debug("Galmeria: opening inbox");
                ShowInbox();
            }
        }

        void IListener<InboxShowPendingRichEvent>.Handle(InboxShowPendingRichEvent message)
        {
            // The inbox is refreshed before the pending rich message is shown. Both steps are
            // skipped while the service is disabled.
            Refresh();
            if (_serviceEnabled)
            {
                ShowPendingRichMessage();
            }
        }

        void IListener<GameResumedEvent>.Handle(GameResumedEvent message)
        {
            Refresh();
        }

        public void Refresh()
        {
            if (_serviceEnabled)
            {
                Log.Debug("Inbox Refresh");
                RefreshInbox();
            }
        }

        /// <summary>
        /// OnInitialized runs only if the service was enabled before this call. Calling
        /// SetServiceEnabled(true) afterwards starts no sync by itself.
        /// </summary>
        protected void CompleteInitialization(bool pushEnabled, string deviceToken = null)
        {
            Log.Debug("CompleteInitialization(bool pushEnabled = {0}, string deviceToken = {1})", pushEnabled,
                deviceToken);

            _pushEnabled = pushEnabled;
            _deviceToken = deviceToken;

            _initialized = true;
            _initializing = false;

            if (!_serviceEnabled)
            {
                return;
            }
            OnInitialized();
        }

        protected virtual void OnInitialized()
        {
            // Syncs tags, then the alias, in order on one pool thread. The call does not wait for
            // them.
            Task.Run(() =>
            {
                SyncDeviceTags();
                SyncDeviceAlias();
            });
        }

        protected virtual string GetDeviceToken()
        {
            return _deviceToken;
        }

        protected virtual void OnNotificationEnabledChanged(bool notificationsEnabled)
        {
        }

        protected void OnUnreadMessagesChanged()
        {
            // While the inbox is disabled, no unread-count event is sent at all.
            if (_compatibilityManager.DisableInbox)
                return;
            // The event carries the current UnreadMessages and is delivered through the
            // game-thread dispatcher.
            _eventAggregator.SendMessage(
                new InboxUnreadMessagesEvent(UnreadMessages),
                Static.Dispatcher.ToGameThreadAsync); 
        }

        void IListener<AuthenticationStateChangedEvent>.Handle(AuthenticationStateChangedEvent message)
        {
            // Swaps fb_connected and not_fb_connected so that only one of the pair is present. Any
            // other state leaves the tags alone, but a sync still runs.
            if (message.AuthenticationState == AuthenticationState.Authenticated)
            {
                RemoveTag("not_fb_connected");
                AddTag("fb_connected");
            }
            else if (message.AuthenticationState == AuthenticationState.Anonym)
            {
                RemoveTag("fb_connected");
                AddTag("not_fb_connected");
            }

            // Syncs run on pool threads and can overlap; _localTags is locked while read or changed.
            Task.Run(() => SyncDeviceTags());
        }

        void IListener<SaleEvent>.Handle(SaleEvent message)
        {
            // A sale replaces not_paid with paid.
            RemoveTag("not_paid");
            AddTag("paid");

            Task.Run(() => SyncDeviceTags());
        }

        private void AddTag(string tag)
        {
            // Monitor locks are re-entrant, so SyncDeviceTags can call this while already holding
            // the lock.
            lock (_localTags)
            {
                // Duplicate adds are ignored, so each tag appears once.
                if (_localTags.Contains(tag) == false)
                {
                    _localTags.Add(tag);
                }
            }
        }

        private void RemoveTag(string tag)
        {
            lock (_localTags)
            {
                _localTags.Remove(tag);
            }
        }

        /// <summary>
        /// Makes the remote tags match the local list. Remote tags missing locally are removed, and
        /// local tags missing remotely are added.
        /// </summary>
        private void SyncDeviceTags()
        {
            if (_serviceEnabled == false || _initialized == false)
            {
                return;
            }

            // The device calls block, so they run outside the lock; only the local tags' read and
            // change are locked.
            var remoteTags = GetDeviceTags();
            string[] tagsToAdd, tagsToRemove;
            lock (_localTags)
            {
                Log.Debug("SyncDeviceTags: Remote Tags = {0}", string.Join(", ", remoteTags));
                Log.Debug("SyncDeviceTags: Local Tags = {0}", string.Join(", ", _localTags));

                // Here the paid state is taken from the remote set. Neither tag there yields
                // not_paid, both yield paid, and a single one is copied into the local list.
                if (_firstTimeSyncHack)
                {
                    _firstTimeSyncHack = false;

                    if (!remoteTags.Contains("not_paid") && !remoteTags.Contains("paid"))
                    {
                        RemoveTag("paid");
                        AddTag("not_paid");
                    }
                    else if (remoteTags.Contains("not_paid") && remoteTags.Contains("paid"))
                    {
                        RemoveTag("not_paid");
                        AddTag("paid");
                    }
                    else if (remoteTags.Contains("paid"))
                    {
                        AddTag("paid");
                    }
                    else if (remoteTags.Contains("not_paid"))
                    {
                        AddTag("not_paid");
                    }

                    Log.Debug("SyncDeviceTags: After first time hack Local Tags = {0}", string.Join(", ", _localTags));
                }

                // For example, local {fb_connected, paid} and remote {not_fb_connected, paid} give
                // tagsToAdd [fb_connected] and tagsToRemove [not_fb_connected].
                tagsToAdd = _localTags.Where(r => !remoteTags.Contains(r)).ToArray();
                tagsToRemove = remoteTags.Where(r => !_localTags.Contains(r)).ToArray();
            }
            Log.Debug("SyncDeviceTags: Adding Tags = {0}, Removing Tags = {1}",
                string.Join(", ", tagsToAdd),
                string.Join(", ", tagsToRemove));

            // A failed update is only logged. The tags are sent again on the next sync, which
            // recomputes the difference.
            bool resposne = UpdateDeviceTags(tagsToAdd, tagsToRemove);
            if (resposne)
            {
                Log.Debug("SyncDeviceTags: Success");
            }
            else
            {
                Log.Warn("SyncDeviceTags: Failed");
            }
        }

        void IListener<Slots.Common.Authentication.AuthenticationSessionChangedEvent>.Handle(Slots.Common.Authentication.AuthenticationSessionChangedEvent message)
        {
            // The alias is the user's database id, formatted with invariant culture so every
            // device locale gives the same string.
            _localAlias = message.SessionInfo.userDbId.ToString(CultureInfo.InvariantCulture);
            Task.Run(() => SyncDeviceAlias());
        }

        private void SyncDeviceAlias()
        {
            if (_serviceEnabled == false || _initialized == false)
            {
                return;
            }

            var remoteAlias = GetDeviceAlias();
            // The update runs only when the alias is non-empty and differs from the device's.
            if (remoteAlias != LocalAlias && !string.IsNullOrEmpty(LocalAlias))
            {
                bool response = UpdateDeviceAlias(LocalAlias);
                if (!response)
                {
                    Log.Warn("Failed to update device alias.");   
                }
            }
        }

        void IListener<UserInfoLoadedEvent>.Handle(UserInfoLoadedEvent message)
        {
            var socialNetworkUserInfo = _userSettings.SocialNetworkUserInfo;
            var hasChanges = false;

            // A missing first name falls back to "Player".
            var firstName = message.Response.userInfo.userFirstName ?? "Player";
            var level = message.Response.userLevel.level.ToString(CultureInfo.InvariantCulture);
            // The country comes from the social profile if one is present, otherwise from the
            // current culture.
            var countryCode = socialNetworkUserInfo != null && !string.IsNullOrEmpty(socialNetworkUserInfo.Country)
                ? socialNetworkUserInfo.Country
                : CultureInfo.CurrentCulture.GetCountry();

            // The fields start as null, so the first load counts as a change unless saved values
            // already match.
            if (!_localCustomFields.ContainsKey("FirstName") || _localCustomFields["FirstName"] != firstName)
            {
                _localCustomFields["FirstName"] = firstName;
                hasChanges = true;
            }

            if (!_localCustomFields.ContainsKey("Level") || _localCustomFields["Level"] != level)
            {
                _localCustomFields["Level"] = level;
                hasChanges = true;
            }

            if (!_localCustomFields.ContainsKey("Country") || _localCustomFields["Country"] != countryCode)
            {
                _localCustomFields["Country"] = countryCode;
                hasChanges = true;
            }

            if (hasChanges)
            {
                // A new copy is saved, so the settings do not hold the live dictionary.
                _userSettings.GalmeriaCustomFields = _localCustomFields.ToDictionary(p => p.Key, p => p.Value);

                Task.Run(() => SyncDeviceCustomFields());
            }
        }

        private void SyncDeviceCustomFields()
        {
            if (_serviceEnabled == false || _initialized == false)
            {
                return;
            }

            // Passes the live dictionary. The call is skipped while the service is disabled or not
            // yet initialized.
            UpdateDeviceCustomFields(_localCustomFields);
        }
    }
}
