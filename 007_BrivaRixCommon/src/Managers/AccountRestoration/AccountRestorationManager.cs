/*
 * Restores a player's account with an emailed token and decides when to remind the player about
 * it. SendTokenToEmailAsync checks the address and asks the user service to send a token.
 * RestoreAccount redeems the token, stores the restored user id in UserSettings and turns API
 * error codes into AccountRestoreResult values. TryDisplayReminder reads the reminder dates that
 * RefreshCooldown writes, and it never moves them itself, so a due reminder stays due until
 * RefreshCooldown runs.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Stages;
using BrivaRix.Common.Stages.Lobby;
using Slots.Common.Authentication;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Exceptions;

namespace BrivaRix.Common.Managers.AccountRestoration
{
    public class AccountRestorationManager
    {
		/// <summary>
		/// The reminder is offered only when the session's current level is at least this value.
		/// </summary>
		private const int MinLevelForReminder = 4;


		private readonly FeaturesChecker.FeaturesChecker _featuresChecker;
        private readonly UserService _userService;
        private readonly UserSettings _userSettings;
        private readonly DynamicConfig _dynamicConfig;
        private readonly Slots.Common.GameSession _gameSession;
        private readonly Stages.StageManager _stageManager;
        private readonly Regex _emailValidationRegex = new Regex(@"^[\w\.\-]+@[\w\-]+(?:\.\w+)*");

        public AccountRestorationManager(
            FeaturesChecker.FeaturesChecker featuresChecker,
            UserService userService,
            UserSettings userSettings,
            DynamicConfig dynamicConfig,
            Slots.Common.GameSession gameSession,
			Stages.StageManager stageManager)
		{
            _featuresChecker = featuresChecker;
            _userService = userService;
            _userSettings = userSettings;
            _dynamicConfig = dynamicConfig;
            _gameSession = gameSession;
			_stageManager = stageManager;
		}

        public bool IsEnabled { get { return _featuresChecker.IsEnabled(FeatureType.AccountRestoration); } }


        public async Task<SendTokenResult> SendTokenToEmailAsync(string email)
        {
            // Null, empty and blank input are rejected before any request goes out.
            if (string.IsNullOrWhiteSpace(email)) return SendTokenResult.InvalidEmail;

            email = email.Trim();
            if (!_emailValidationRegex.IsMatch(email)) return SendTokenResult.InvalidEmail;

            // A failure from the token request propagates to the caller; Success is returned only
            // once the request completes.
            await _userService.SendRequestForToken(email);
            return SendTokenResult.Success;
        }

        public async Task<AccountRestoreResult> RestoreAccount(string token)
        {
            // Blank tokens are reported as Invalid without contacting the service.
            if (string.IsNullOrWhiteSpace(token)) return AccountRestoreResult.Invalid;

            try {
                var result = await _userService.RestoreAccount(token);
                // The restored id is stored only on success; a failed restore leaves the earlier
                // setting unchanged.
                _userSettings.RestoredUserId = result.restoredUserId;
                return AccountRestoreResult.Success;
            }
            catch (ApiRequestException restoreException) {
                // Codes not listed below, and -57, leave the result as Invalid.
                var exceptionOnRestore = AccountRestoreResult.Invalid;
                switch (restoreException.ErrorCode) {
                    case -58:
                        exceptionOnRestore = AccountRestoreResult.SameDevice;
                        break;
                    case -57:
	                    exceptionOnRestore = AccountRestoreResult.Invalid;
                        break;
                    case -56:
	                    exceptionOnRestore = AccountRestoreResult.WasUsed;
                        break;
                    case -54:
	                    exceptionOnRestore = AccountRestoreResult.Expired;
                        break;
                }

                Log.WarnException("Account restore failed with code: " + exceptionOnRestore, restoreException);
                return exceptionOnRestore;
            }
        }

        public async Task<bool> TryDisplayReminder()
        {
            if (IsEnabled && 
                _gameSession.AuthenticationState != Slots.Common.Authentication.Flow.AuthenticationState.SocialConnection && 
                _gameSession.CurrentLevel >= MinLevelForReminder) {

                // Players who have already been sent a token use the regular reminder date; all
                // other players use the new-user date.
                var cooldown = _userSettings.IsSentRestorationToken
                    ? _userSettings.DisplayAccountRestoreReminderDate
                    : _userSettings.DisplayAccountRestoreReminderForNewUserDate;

                // A date still in the future means the cooldown has not ended, so nothing is
                // shown.
                if (cooldown > DateTime.Now) return false;

                Log.Debug("About to display Account restoration reminder (cooldown: {0})", cooldown);

                try {
                    // Only stages that implement IReloginable can show the reminder; any other
                    // stage falls through and returns false.
                    var currentStage = _stageManager.CurrentStage as IReloginable;
                    if (currentStage != null) {
						var subStage = _stageManager.Factory.SettingsSubStage();
						var stageResult = await _stageManager.CurrentStage.ShowSubStage<SettingsSubStageParams, SettingsStageResult>(subStage, new SettingsSubStageParams(SettingsSubStageType.AccountRestore));

	                    // Choosing the social option on the settings screen switches the session
	                    // into social-network login before the method reports success.
	                    if (stageResult.Result == SettingsPopupResultType.ConnectToFacebook)
		                    await currentStage.ReloginInSocialNetworkMode();

	                    return true;
                    }
                } catch (OperationCanceledException) { }

                return false;
            }

            return false;
        }


        public void RefreshCooldown()
        {
            double initialCooldown;
            // Parsing with the invariant culture reads "4.5" as 4.5 whatever the device locale;
            // missing or unparsable values fall back to 4.
            if (!double.TryParse(_dynamicConfig.Get<string>("accountrestore:cooldown_for_new_users"), NumberStyles.Any, CultureInfo.InvariantCulture, out initialCooldown))
                initialCooldown = 4.0;

            double cooldown;
            if (!double.TryParse(_dynamicConfig.Get<string>("accountrestore:cooldown"), NumberStyles.Any, CultureInfo.InvariantCulture, out cooldown))
                cooldown = 30.0;

            // The regular cooldown is counted in days and the new-user cooldown in hours, so the
            // defaults put the dates 30 days and 4 hours from now.
            _userSettings.DisplayAccountRestoreReminderDate = DateTime.Now.AddDays(cooldown);
            _userSettings.DisplayAccountRestoreReminderForNewUserDate = DateTime.Now.AddHours(initialCooldown);
        }


		private static readonly NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();
    }
}
