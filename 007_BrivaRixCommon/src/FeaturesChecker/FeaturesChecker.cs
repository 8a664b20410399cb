/*
 * Keeps a cache of per-feature statuses filled from a server call and answers whether a feature is
 * on for this client. LoadFeatureStatuses posts the numeric ids of the Features list with session
 * and device details, parses the JSON reply and replaces the cache; requested features missing
 * from the reply become Disable. If the request or parsing fails, the old cache stays and no
 * change events fire. IsEnabled applies a client-side disable list first, which dynamic config can
 * override, then counts Enable as on and DeveloperMode as on only in dev mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using BrivaRix.Common.DeveloperTools;
using NLog;
using ServiceStack.Text;
using Slots.Common;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Network;

namespace BrivaRix.Common.FeaturesChecker
{
    public class FeaturesChecker : IFeaturesChecker
    {
        private static readonly NLog.Logger Log = LogManager.GetCurrentClassLogger();

        // ReSharper disable InconsistentNaming
        private static readonly FeatureType[] Features =
        {
            FeatureType.TutorialFeature,
            FeatureType.PersonalOfferFeature,
            FeatureType.AccountRestoration,
            FeatureType.SaContests,
            FeatureType.MachineManagement,
            FeatureType.NewRateUsTriggers,
            FeatureType.MegaWin,
            FeatureType.BigWin,
            FeatureType.FiveOfKind,
            FeatureType.PayToReplayBonusGame,
            FeatureType.AutoSpin,
            FeatureType.HourlyAndSuperBonus,
            FeatureType.TrButtonAnimation,
            FeatureType.GoldenRoom,
            FeatureType.TRS,
            FeatureType.PayToUnlockMachine,
            FeatureType.MysteryGiftGroupB,
            FeatureType.MysteryGiftGroupC,
            FeatureType.HouseBonus,
            FeatureType.MarketingArea,
            FeatureType.SpecialAssets,
            FeatureType.MiniGameAfterPurchase,
            FeatureType.SuperBonusRespin,
        };

        private static readonly FeatureType[] FeaturesForDevBuildRegardlessFeatureChecker =
        {
        };

        /// <summary>
        /// Features listed here read as disabled whatever the server says, unless the config key
        /// other:enable_&lt;feature&gt; parses as true.
        /// </summary>
        private static readonly FeatureType[] ClientsideDisabledFeatures =
        {
        };
        // ReSharper restore InconsistentNaming

        private readonly DynamicConfig _dynamicConfig;
        private readonly IDeviceInfo _deviceInfo;
        private readonly IUriResolver _uriResolver;
        private readonly GameSession _gameSession;

        /// <summary>
        /// Arguments are the feature, its old status and its new status; raised after a successful
        /// load for each cached feature whose status differs.
        /// </summary>
        public event Action<FeatureType, FeatureStatus, FeatureStatus> OnFeatureStatusChanged;

        /// <summary>
        /// Starts with every listed feature at Disable, so GetStatus reports Disable for all of
        /// them until the first successful load; loads replace the whole dictionary rather than
        /// editing it.
        /// </summary>
        private Dictionary<FeatureType, FeatureStatus> _statusCache = Features.ToDictionary(feature => feature, _ => FeatureStatus.Disable);

        public FeaturesChecker(DynamicConfig dynamicConfig, IDeviceInfo deviceInfo, IUriResolver uriResolver, GameSession gameSession)
        {
            _dynamicConfig = dynamicConfig;
            _deviceInfo = deviceInfo;
            _uriResolver = uriResolver;
            _gameSession = gameSession;
        }

        /// <summary>
        /// Resolved on each access from the current application version.
        /// </summary>
        private string FeaturesCheckerUrl { get { return _uriResolver.GetFeatureCheckerUrl(_deviceInfo.ApplicationVersion); } }

        public FeatureStatus GetStatus(FeatureType feature)
        {
            // A feature absent from the cache counts as Disable.
            return _statusCache.ContainsKey(feature) ? _statusCache[feature] : FeatureStatus.Disable;
        }

        public virtual bool IsEnabled(FeatureType feature)
        {
            // This check runs before the status lookup, so a client-side disable wins over a
            // server Enable.
            if (DisabledOnClient(feature)) return false;

            var status = GetStatus(feature);
            return status == FeatureStatus.Enable ||
                   (status == FeatureStatus.DeveloperMode && Dev.Instance.IsDevMode);
        }

        private bool DisabledOnClient(FeatureType feature)
        {
            return ClientsideDisabledFeatures.Contains(feature) && !ForceEnabledInConfig(feature);
        }

        private bool ForceEnabledInConfig(FeatureType feature)
        {
            try
            {
                // A config value of "true" or "True" yields true; any exception from the lookup or
                // from bool.Parse, for example on a missing or non-boolean value, is caught and
                // gives false.
                return bool.Parse(_dynamicConfig.Get<string>("other:enable_" + feature));
            }
            catch
            {
                return false;
            }
        }

        public async Task LoadFeatureStatuses()
        {
            // The field is assigned after the await; on failure CheckFeaturesInternal returns the
            // current cache, so the field keeps its old contents.
            _statusCache = await CheckFeaturesInternal(Features);
        }

        private async Task<Dictionary<FeatureType, FeatureStatus>> CheckFeaturesInternal(params FeatureType[] features)
        {
            if (features == null || features.Length == 0)
                return new Dictionary<FeatureType, FeatureStatus>();

            // Every requested feature defaults to Disable and the reply can only turn entries on,
            // so a feature the server leaves out ends up disabled.
            var newStates = features.ToDictionary(feature => feature, _ => FeatureStatus.Disable);

            // The enum's integer values joined by commas, e.g. "3,5" for two features with those
            // values.
            var request = string.Join(",", features.Select(n => (int)n));

            var wasErrorOnRequest = false;

            using (var httpClient = new HttpClient())
            {
                try
                {
                    var requestUrl = FeaturesCheckerUrl;
                    var postData = GetPOSTData(request);
                    var response = await httpClient.PostAsync(new Uri(requestUrl), new FormUrlEncodedContent(postData));
                    var responseContent = await response.Content.ReadAsStringAsync();

                    Log.Debug(string.Format("Url = '{0}', Request = '{1}', Response = '{2}'", requestUrl, request, responseContent));

                    var parsedResponse = JsonSerializer.DeserializeFromString<FeaturesCheckerResponse>(responseContent);
                    // A null object or null result list is turned into an exception so it takes
                    // the same catch path as network errors and the old cache is kept.
                    if (parsedResponse == null)
                        throw new Exception("Can't parse json from server!");

                    var responseResult = parsedResponse.result;
                    if (responseResult == null)
                        throw new Exception("Can't parse json from server!");

                    foreach (var featureInfo in responseResult) 
                    {
                        // Null entries and ids of zero or less are skipped.
                        if (featureInfo == null || featureInfo.featureId <= 0)
                            continue;

                        // Ids are cast without checking them against the Features list, so an
                        // extra id from the server is added to newStates and becomes visible
                        // through GetStatus.
                        var featureType = (FeatureType)featureInfo.featureId;
                        // A feature the server returns is either fully enabled or enabled only for
                        // developer mode.
                        var status = featureInfo.developerMode ? FeatureStatus.DeveloperMode : FeatureStatus.Enable;
                        newStates[featureType] = status;
                    }
                }
                catch (Exception e)
                {
                    Log.ErrorException("Error Get Features data:", e);
                    wasErrorOnRequest = true;
                }
            }

            if (wasErrorOnRequest == false)
            {
                if (OnFeatureStatusChanged != null)
                {
                    // Walks the old cache, so a feature present only in the new map raises no
                    // event; e.g. old Disable and new Enable fires (feature, Disable, Enable).
                    foreach (var featureStatus in _statusCache)
                    {
                        FeatureStatus newStatus;
                        if (newStates.TryGetValue(featureStatus.Key, out newStatus) && featureStatus.Value != newStatus)
                            OnFeatureStatusChanged(featureStatus.Key, featureStatus.Value, newStatus);
                    }
                }

                return newStates;
            }

            // On error the existing cache is handed back, so callers keep the last good statuses.
            return _statusCache;
        }

        /// <summary>
        /// Yields form fields lazily; session and device values are read when FormUrlEncodedContent
        /// consumes the sequence, so GameSession.SessionInfo must be set before a load.
        /// </summary>
        private IEnumerable<KeyValuePair<string, string>> GetPOSTData(string features)
        {
            yield return new KeyValuePair<string, string>("wanted_features", features);
            yield return new KeyValuePair<string, string>("client_type_id", ((int)_gameSession.ClientType).ToString());
            yield return new KeyValuePair<string, string>("cmd", "usersegm/get_available_features.do");
            yield return new KeyValuePair<string, string>("user_id", _gameSession.SessionInfo.userDbId.ToString());
            yield return new KeyValuePair<string, string>("user_sn_id", _gameSession.SessionInfo.userSnId);
            yield return new KeyValuePair<string, string>("client_version", _deviceInfo.ApplicationVersion);
            yield return new KeyValuePair<string, string>("session_id", _gameSession.SessionInfo.sessionId);
        }

        /// <summary>
        /// Shape of the JSON reply read by ServiceStack's deserializer; property names mirror the
        /// reply's keys.
        /// </summary>
        public class FeaturesCheckerResponse
        {
            public int resultCode { get; set; }
            public List<FeatureInfo> result { get; set; }
        }

        /// <summary>
        /// One entry of the reply: featureId is cast to a FeatureType and developerMode chooses
        /// DeveloperMode over Enable.
        /// </summary>
        public class FeatureInfo
        {
            public int featureId { get; set; }
            public bool developerMode { get; set; }
        }
    }
}
