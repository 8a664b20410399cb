/*
 * Runs a settings sub-stage that shows either the settings popup or, when started with the
 * account-restore type, the account restore popup straight over the parent screen, and ends by
 * completing with a SettingsStageResult. From the settings popup, the enter-code and storage-info
 * popups open modally on top of it, and the enter-code popup's keep-your-coins action opens the
 * account restore popup over settings. Sending a token by email and redeeming a token both go
 * through RequestFacade.SafeCall, with the calling popup as context. Popups live in fields so the
 * async void handlers can reach them, and each async method swallows OperationCanceledException
 * from the stage's token.
 */
using System;
using System.Runtime.CompilerServices;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Managers.AccountRestoration;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Screens.Popups.AccountRestore;
using NLog;
using Slots.Common;
using Slots.Common.Authentication.Flow;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Network;
using Evtero;

namespace BrivaRix.Common.Stages.Lobby
{
    public class SettingsSubStage : StageBase<SettingsSubStageParams, SettingsStageResult>
    {
        /// <summary>
        /// Copied from Parameters in OnLoad rather than the constructor, so it cannot be readonly;
        /// OnRun branches on it.
        /// </summary>
        private SettingsSubStageType _settingsSubStageType;
        private readonly UserSettings _userSettings;
        private readonly GameSession _gameSession;
        private readonly EventAggregator _eventAggregator;
        private readonly AccountRestorationManager _accountRestorationManager;
        private readonly ScreenFactory _screenFactory;
        private readonly RequestFacade _requestFacade;
        private readonly FeaturesChecker.FeaturesChecker _featuresChecker;

        /// <summary>
        /// These three fields are overwritten each time their factory method runs, so handlers
        /// always act on the most recently created popup instance.
        /// </summary>
        private SettingsPopup _settingsPopup;
        private EnterCodePopup _enterCodePopup;
        private AccountRestorePopup _accountRestorePopup;

        public SettingsSubStage(
            UserSettings userSettings,
            GameSession gameSession,
            EventAggregator eventAggregator,
            AccountRestorationManager accountRestorationManager,
            ScreenFactory screenFactory,
            RequestFacade requestFacade,
            FeaturesChecker.FeaturesChecker featuresChecker)
        {
            _userSettings = userSettings;
            _gameSession = gameSession;
            _eventAggregator = eventAggregator;
            _accountRestorationManager = accountRestorationManager;
            _screenFactory = screenFactory;
            _requestFacade = requestFacade;
            _featuresChecker = featuresChecker;
        }

        protected override void OnLoad()
        {
            _settingsSubStageType = Parameters.Type;
        }

        protected override async void OnRun()
        {
            // Set only after both handlers are attached, so the finally block never unsubscribes
            // from a popup that was not created, e.g. when the factory call is cancelled.
            var subscribed = false;
            try
            {
                if (_settingsSubStageType == SettingsSubStageType.AccountRestore)
                {
                    // DisplayAccountRestorePopup is async void and not awaited, so OnRun returns
                    // at once; the stage completes only if that popup later leads to relogin or a
                    // sent token. The settings popup is not created on this path.
                    DisplayAccountRestorePopup(Parent.Screen);
                }
                else
                {
                    // The overlay is disposed at the end of the using block, which includes the
                    // awaited modal, so it stays up while the settings popup is shown.
                    using (Static.OverlayManager.ShowGlobalOverlay())
                    {
                        _settingsPopup = await _screenFactory.SettingsPopup();
                        _settingsPopup.EnterTokenClick += SettingsPopup_OnEnterTokenClick;
                        _settingsPopup.FreeUpStorageInfoClick += SettingsPopup_FreeUpStorageInfoClick;
                        subscribed = true;
                        // The storage info button is offered only when the MachineManagement
                        // feature is enabled.
                        var freeUpStorageButtonAvailable =
                            _featuresChecker.IsEnabled(FeatureType.MachineManagement);
                        // Sound changes are written through the callback as they happen, while the
                        // notifications choice is applied only after the popup closes. The
                        // Internal check is passed on its own and again combined with the
                        // restoration manager's flag; a missing SessionInfo gives a user id of 0.
                        _settingsPopup.ApplySettings(
                            _userSettings.SoundsEnabled,
                            enabled => { _userSettings.SoundsEnabled = enabled; },
                            _userSettings.NotificationsEnabled,
                            _gameSession.AuthenticationState == AuthenticationState.Internal,
                            _userSettings.SocialNetworkUserInfo, _gameSession.FacebookRewardCoins,
                            _gameSession.SessionInfo?.userDbId ?? 0L,
                            _gameSession.AuthenticationState == AuthenticationState.Internal &&
                            _accountRestorationManager.IsEnabled,
                            freeUpStorageButtonAvailable);
                        var result = await Parent.Screen.ShowModal(_settingsPopup, CancellationToken);
                        // Writes and broadcasts only on a change: a stored true with a popup
                        // result of true sends no event.
                        if (_userSettings.NotificationsEnabled != result.NotificationsOn)
                        {
                            _userSettings.NotificationsEnabled = result.NotificationsOn;
                            _eventAggregator.SendMessage(new NotificationsEnabledChangedEvent(result.NotificationsOn));
                        }

                        // The popup's own result type becomes the stage result.
                        CompleteStage(new SettingsStageResult(result.ResultType));
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                if (subscribed)
                {
                    _settingsPopup.EnterTokenClick -= SettingsPopup_OnEnterTokenClick;
                    _settingsPopup.FreeUpStorageInfoClick -= SettingsPopup_FreeUpStorageInfoClick;
                }
            }
        }

        private async void SettingsPopup_FreeUpStorageInfoClick()
        {
            try
            {
                var machineManagementInfoPopup = await _screenFactory.MachineManagementInfoPopup();
                // Shown over the settings popup rather than the parent screen, so closing it
                // returns to settings.
                await _settingsPopup.ShowModal(machineManagementInfoPopup, CancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
        }

        private async void SettingsPopup_OnEnterTokenClick()
        {
            var subscribed = false;
            try
            {
                _enterCodePopup = await _screenFactory.EnterCodePopup();
                _enterCodePopup.EnterTokenClick += EnterCodePopup_OnEnterCodeClick;
                _enterCodePopup.KeepYourCoinsClick += EnterCodePopup_OnKeepYourCoinsClick;
                subscribed = true;
                var result = await _settingsPopup.ShowModal(_enterCodePopup, CancellationToken);
                // The enter-code popup's result is of the account restore result type; only a
                // relogin request ends the stage, and any other result leaves the settings popup
                // open.
                if (result == AccountRestorePopupResult.ReloginUsingSocialNetwork)
                {
                    CompleteStage(new SettingsStageResult(SettingsPopupResultType.ConnectToFacebook));
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                if (subscribed)
                {
                    _enterCodePopup.EnterTokenClick -= EnterCodePopup_OnEnterCodeClick;
                    _enterCodePopup.KeepYourCoinsClick -= EnterCodePopup_OnKeepYourCoinsClick;
                }
            }
        }

        private void EnterCodePopup_OnKeepYourCoinsClick()
        {
            // Opened with the settings popup as its context, unlike the account-restore stage
            // type, which uses the parent screen.
            DisplayAccountRestorePopup(_settingsPopup);
        }

        private async void DisplayAccountRestorePopup(IViewContext viewContext)
        {
            var subscribed = false;
            try
            {
                _accountRestorePopup = await _screenFactory.AccountRestorePopup();
                _accountRestorePopup.SendTokenClick += AccountRestorePopup_OnSendTokenClick;
                subscribed = true;
                // The cooldown is refreshed before the popup appears, so it shows the manager's
                // current state.
                _accountRestorationManager.RefreshCooldown();
                var result = await viewContext.ShowModal(_accountRestorePopup, CancellationToken);
                if (result == AccountRestorePopupResult.ReloginUsingSocialNetwork)
                {
                    CompleteStage(new SettingsStageResult(SettingsPopupResultType.ConnectToFacebook));
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                if (subscribed)
                {
                    _accountRestorePopup.SendTokenClick -= AccountRestorePopup_OnSendTokenClick;
                }
            }
        }

        private async void AccountRestorePopup_OnSendTokenClick(string email)
        {
            try
            {
                using (Static.OverlayManager.ShowGlobalOverlay())
                {
                    // When SafeCall reports no success, nothing further happens here and the
                    // restore popup stays open.
                    var sendTokenResult =
                        await _requestFacade.SafeCall(() => _accountRestorationManager.SendTokenToEmailAsync(email),
                                                      _accountRestorePopup);

                    if (sendTokenResult.Success)
                    {
                        // InvalidEmail is reported on the restore popup through
                        // NotifyInvalidToken; any other result is treated as a sent token.
                        if (sendTokenResult.Result == SendTokenResult.InvalidEmail)
                        {
                            _accountRestorePopup.NotifyInvalidToken();
                        }
                        else
                        {
                            var tokenSentPopup = await _screenFactory.TokenSentPopup();
                            // Trimmed for display only; the untrimmed string is what was sent to
                            // the manager.
                            tokenSentPopup.Email = email.Trim();
                            await _accountRestorePopup.ShowModal(tokenSentPopup, CancellationToken);
                            // Completes only after the user dismisses the token-sent popup.
                            CompleteStage(new SettingsStageResult(SettingsPopupResultType.Close));
                        }
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        private async void EnterCodePopup_OnEnterCodeClick(string token)
        {
            try
            {
                using (Static.OverlayManager.ShowGlobalOverlay())
                {
                    var accountRestoreResult =
                        await _requestFacade.SafeCall(() => _accountRestorationManager.RestoreAccount(token),
                                                      _enterCodePopup);
                    if (accountRestoreResult.Success)
                    {
                        switch (accountRestoreResult.Result)
                        {
                            // On success the cooldown is refreshed and the restored flag set
                            // before the confirmation popup, then the stage completes with
                            // AccountRestore.
                            case AccountRestoreResult.Success:
                                _accountRestorationManager.RefreshCooldown();
                                _userSettings.AccountWasRestored = true;
                                await _enterCodePopup.ShowModal(await _screenFactory.AccountSuccessfullyRestoredPopup(),
                                                                CancellationToken);
                                CompleteStage(new SettingsStageResult(SettingsPopupResultType.AccountRestore));
                                break;
                            // Stays on the enter-code popup so another token can be entered.
                            case AccountRestoreResult.Invalid:
                                _enterCodePopup.NotifyInvalidToken();
                                break;
                            // Expired, same-device and already-used tokens each show an
                            // explanation over the enter-code popup without completing the stage.
                            case AccountRestoreResult.Expired:
                                await _enterCodePopup.ShowModal(
                                    await _screenFactory.RestorationTokenExpired(), CancellationToken);
                                break;
                            case AccountRestoreResult.SameDevice:
                                await _enterCodePopup.ShowModal(
                                    await _screenFactory.RestorationTokenSameDevice(), CancellationToken);
                                break;
                            case AccountRestoreResult.WasUsed:
                                await _enterCodePopup.ShowModal(
                                    await _screenFactory.RestorationTokenWasAlreadyUsed(), CancellationToken);
                                break;
                            default:
                                // An unrecognised result throws; this is not an
                                // OperationCanceledException, so the catch below does not handle
                                // it.
                                throw new ArgumentOutOfRangeException();
                        }
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Returns the settings popup field, which holds nothing until OnRun's settings branch
        /// assigns it.
        /// </summary>
        public override IViewContext Screen
        {
            get { return _settingsPopup; }
        }

        private static Logger Log = LogManager.GetCurrentClassLogger();
    }
}
