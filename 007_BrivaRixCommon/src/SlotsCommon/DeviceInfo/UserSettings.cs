using System;
using System.Collections.Generic;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Config;
using Slots.Common.Lobby.Model;

namespace Slots.Common.DeviceInfo
{
    /// <summary>
    /// The player's settings on this device, each kept in the key-value storage under its own
    /// name as soon as it is set, so a new instance over the same storage reads it back. The
    /// device guid goes to the consistent storage when there is one.
    /// </summary>
    public class UserSettings
    {
        private const string MergeLimitSeenKey = "MergeLimitSeen_";
        private const string PackageLocalFileNameKey = "PackageLocalFileName_";

        private readonly IKeyValueStorage _storage;
        private readonly IKeyValueStorage _consistentStorage;
        private SocialNetworkUserInfo _socialNetworkUserInfo;

        public UserSettings(IKeyValueStorage storage, IConsistentKeyValueStorage consistentStorage = null, DynamicConfig dynamicConfig = null)
        {
            _storage = storage;
            _consistentStorage = (IKeyValueStorage)consistentStorage ?? storage;
        }

        public string Guid
        {
            get { return _consistentStorage.Get<string>("Guid"); }
            set { _consistentStorage.Put("Guid", value); }
        }

        public string AuthenticationGuid
        {
            get { return Get<string>("AuthenticationGuid"); }
            set { Put("AuthenticationGuid", value); }
        }

        /// <summary>
        /// How the player last logged in on this device; null before the first login and after a
        /// logout, when the player chooses again.
        /// </summary>
        public CredentialType? LastCredentialType
        {
            get { return Get<CredentialType?>("LastCredentialType"); }
            set { Put("LastCredentialType", value); }
        }

        /// <summary>
        /// Read once and then kept, so a change made on the object is seen by every reader; setting
        /// it (again) stores it.
        /// </summary>
        public SocialNetworkUserInfo SocialNetworkUserInfo
        {
            get { return _socialNetworkUserInfo ?? (_socialNetworkUserInfo = Get<SocialNetworkUserInfo>("SocialNetworkUserInfo")); }
            set
            {
                _socialNetworkUserInfo = value;
                Put("SocialNetworkUserInfo", value);
            }
        }

        public bool AccountWasRestored
        {
            get { return Get<bool>("AccountWasRestored"); }
            set { Put("AccountWasRestored", value); }
        }

        public long RestoredUserId
        {
            get { return Get<long>("RestoredUserId"); }
            set { Put("RestoredUserId", value); }
        }

        public bool IsSentRestorationToken
        {
            get { return Get<bool>("IsSentRestorationToken"); }
        }

        public DateTime DisplayAccountRestoreReminderDate
        {
            get { return Get<DateTime>("DisplayAccountRestoreReminderDate"); }
            set { Put("DisplayAccountRestoreReminderDate", value); }
        }

        public DateTime DisplayAccountRestoreReminderForNewUserDate
        {
            get { return Get<DateTime>("DisplayAccountRestoreReminderForNewUserDate"); }
            set { Put("DisplayAccountRestoreReminderForNewUserDate", value); }
        }

        public bool NotificationsEnabled
        {
            get { return Get("NotificationsEnabled", true); }
            set { Put("NotificationsEnabled", value); }
        }

        public bool SoundsEnabled
        {
            get { return Get("SoundsEnabled", true); }
            set { Put("SoundsEnabled", value); }
        }

        public bool FirstLobbyRun
        {
            get { return Get("FirstLobbyRun", true); }
            set { Put("FirstLobbyRun", value); }
        }

        public bool HasSeenTutorial
        {
            get { return Get<bool>("HasSeenTutorial"); }
            set { Put("HasSeenTutorial", value); }
        }

        public bool HasSeenInGameTutorial
        {
            get { return Get<bool>("HasSeenInGameTutorial"); }
            set { Put("HasSeenInGameTutorial", value); }
        }

        public bool ContestsPopupShown
        {
            get { return Get<bool>("ContestsPopupShown"); }
            set { Put("ContestsPopupShown", value); }
        }

        public bool ShouldResendRateUsResult
        {
            get { return Get<bool>("ShouldResendRateUsResult"); }
            set { Put("ShouldResendRateUsResult", value); }
        }

        /// <summary>
        /// The player's last answer to the rate-us prompt, sent to the server again until it got
        /// there.
        /// </summary>
        public RateAction RateUsRateAction
        {
            get { return Get<RateAction>("RateUsRateAction"); }
            set { Put("RateUsRateAction", value); }
        }

        public DateTime LastSeenMachineManagementInfo
        {
            get { return Get<DateTime>("LastSeenMachineManagementInfo"); }
            set { Put("LastSeenMachineManagementInfo", value); }
        }

        /// <summary>
        /// The user DB ids that still owe a restored-purchase notice; a changed list is kept only
        /// when it is set back.
        /// </summary>
        public List<long> ShowPurchaseRestoreUserDbIds
        {
            get { return Get<List<long>>("ShowPurchaseRestoreUserDbIds") ?? new List<long>(); }
            set { Put("ShowPurchaseRestoreUserDbIds", value); }
        }

        public Dictionary<string, string> GalmeriaCustomFields
        {
            get { return Get<Dictionary<string, string>>("GalmeriaCustomFields") ?? new Dictionary<string, string>(); }
            set { Put("GalmeriaCustomFields", value); }
        }

        public bool HasSeenMergeLimit(string socialNetworkUserId)
        {
            return Get<bool>(MergeLimitSeenKey + socialNetworkUserId);
        }

        public void SetMergeLimitSeen(string socialNetworkUserId)
        {
            Put(MergeLimitSeenKey + socialNetworkUserId, true);
        }

        /// <summary>
        /// The file a package is kept in on the device: its own name until another is set.
        /// </summary>
        public string GetPackageLocalFileName(string fileName)
        {
            return Get(PackageLocalFileNameKey + fileName, fileName);
        }

        public void SetPackageLocalFileName(string fileName, string localFileName)
        {
            Put(PackageLocalFileNameKey + fileName, localFileName);
        }

        private T Get<T>(string key, T defaultValue = default(T))
        {
            return _storage.Get(key, defaultValue);
        }

        private void Put<T>(string key, T value)
        {
            _storage.Put(key, value);
        }
    }
}
