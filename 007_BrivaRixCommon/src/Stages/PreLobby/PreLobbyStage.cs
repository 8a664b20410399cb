/*
 * Runs the step before the lobby: it clears the component stack, shows a login screen, and then
 * checks device space, sets the config stage, initializes client settings, logs the user in and
 * preloads content while a progress bar advances. Login picks a first auth flow from the open mode
 * and falls back to a credential prompt. It then resolves account merges and forced client
 * updates, and returns only a successful login. OnRun, OnUnload and the prompt all use
 * _loginScreen, which only OnLoad assigns. A cancelled run completes nothing, while any other
 * exception completes the stage with a failed result.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Evtero;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Authentication.Flow;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Lobby;
using BrivaRix.Common.Managers;
using BrivaRix.Common.Managers.Gifts;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Screens.Popups.Merge;
using BrivaRix.Common.Stages.Lobby;

namespace BrivaRix.Common.Stages.PreLobby
{
    public class PreLobbyStage : StageBase<PreLobbyStageParams, StageResultBase>
    {
        private static NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();
        private readonly IDeviceInfo _deviceInfo;
        private readonly GoldenRoomManager _goldenRoomManager;
        private readonly DeviceSpaceController _deviceSpaceController;
        private readonly AuthenticationFlowFacade _authFacade;
        private readonly IApplicationMarketplace _applicationMarketplace;
        private readonly RequestFacade _requestFacade;
        private readonly ScreenFactory _screenFactory;
        private readonly IComponentManager _componentManager;
        private readonly DynamicConfig _dynamicConfig;
        private readonly UserSettings _userSettings;
        private readonly ILateInitializer _initializer;
        private readonly GiftManager _giftManager;
        private readonly PersonalOffersTriggersScheduler _personalOffersTriggersScheduler;
        private readonly PersonalOffersService _personalOffersService;
        private readonly GlobalClientSettings _globalClientSettings;

        /// <summary>
        /// Null until OnLoad creates it; Update checks for null, while OnUnload and OnRun use it
        /// directly.
        /// </summary>
        private LoginScreen _loginScreen;

        public PreLobbyStage( 
            GoldenRoomManager goldenRoomManager,
            DeviceSpaceController deviceSpaceController,
            AuthenticationFlowFacade authFacade,
            IApplicationMarketplace applicationMarketplace,
            RequestFacade requestFacade,
            ScreenFactory screenFactory,
            IComponentManager componentManager,
            DynamicConfig dynamicConfig,
            UserSettings userSettings,
            ILateInitializer initializer,
            GiftManager giftManager,
            PersonalOffersTriggersScheduler personalOffersTriggersScheduler,
            PersonalOffersService personalOffersService,
            GlobalClientSettings globalClientSettings)
        {
            _goldenRoomManager = goldenRoomManager;
            _deviceSpaceController = deviceSpaceController;
            _authFacade = authFacade;
            _applicationMarketplace = applicationMarketplace;
            _requestFacade = requestFacade;
            _screenFactory = screenFactory;
            _componentManager = componentManager;
            _dynamicConfig = dynamicConfig;
            _userSettings = userSettings;
            _initializer = initializer;
            _giftManager = giftManager;
            _personalOffersTriggersScheduler = personalOffersTriggersScheduler;
            _personalOffersService = personalOffersService;
            _globalClientSettings = globalClientSettings;
        }
        
        
        /// <summary>
        /// Takes the login screen off the component manager first, then disposes it.
        /// </summary>
        protected override void OnUnload()
        {
            _componentManager.Remove(_loginScreen, ComponentRemoveMode.DisposeAndPop);
            _loginScreen.Dispose();
        }
        
        public override void Update(GameTime time)
        {
            base.Update(time);

            if (_loginScreen != null)
                _loginScreen.Update(time);
        }


        /// <summary>
        /// The login screen serves as the host view for the free-space check, request retries and
        /// every modal popup in this stage.
        /// </summary>
        public override IViewContext Screen { get { return _loginScreen; } }

        protected override void OnLoad()
        {
            // Pops and disposes whatever is still on the component stack, so the login screen
            // added below ends up as the only item.
            RemoveAllVisibleItems();

            // Offer scheduling, offer data and gift friends are reset before any user is logged
            // in.
            _personalOffersTriggersScheduler.Reset();
            _personalOffersService.Reset();
            _giftManager.ResetFriends();

            _loginScreen = _screenFactory.LoginScreen();
            _componentManager.Add(_loginScreen);

            Analytics.Instance.AppStarted();
            Analytics.Instance.ReportUserAgent();

            // Each trace held by the crash handler is sent as an exception event with a fixed
            // prefix.
            foreach (var trace in GoogleAnalyticsCrashHandler.GetTraces())
            {
                Analytics.Instance.ExceptionOccured("AFTER GAME DISPOSED. " + trace);
            }

            Analytics.Instance.ReportUserAgent();
            Analytics.Instance.ScreenShown("Login");
        }

        private void RemoveAllVisibleItems()
        {
            // The empty body is intended: the condition does the work and stops once RemoveTop
            // returns null.
            while (_componentManager.RemoveTop(ComponentRemoveMode.DisposeAndPop) != null)
            {
            }
        }

        /// <summary>
        /// Contains no await, so it completes synchronously and always selects the "Prod" stage.
        /// </summary>
        private async Task MakeServerSelection()
        {
            _dynamicConfig.SetStage("Prod");
        }

        /// <summary>
        /// Because this is async void, nothing can await it; every outcome is reported through
        /// CompleteStage inside the try.
        /// </summary>
        protected override async void OnRun()
        {
            try
            {
                // The order matters: space check, stage selection, settings initialization and
                // late initialization all happen before any login request.
                await _deviceSpaceController.EnsureDeviceHasEnoughFreeSpace(Screen, CancellationToken);

                await MakeServerSelection();

                await _globalClientSettings.Initialize();

                _initializer.Initialize();

                Log.Info("Loggin in ...");

                var loginResult = await Login();
            
                // Login has returned a success by this point, so the screen switches from the
                // prompt to the loading view.
                _loginScreen.SwitchToState(LoginScreen.State.Loading);

                Log.Info("Loading user data ...");
            
                // Login accounts for the first 40 percent of the bar.
                _loginScreen.Advance(0.4f);

                // A cancellation here throws into the empty catch below, so the stage is left
                // without a result.
                CancellationToken.ThrowIfCancellationRequested();


                // Preload progress p in 0..1 maps onto the remaining 60 percent; for example, p =
                // 0.5 gives 0.4 + 0.3 = 0.7.
                await Parameters.Preloader.PreloadAsync(_loginScreen,
                                                        new Progress<float>(p => _loginScreen.Advance(0.4f + 0.6f * p)));

                _loginScreen.Advance(1.0f);


                _goldenRoomManager.HandleLobbyOpen();

                // The flags and coins from the login result become the stage output; the coins are
                // the ones attached by TryLoginAsync or by the first flow.
                var stageResult = new PreLobbyStageResult(Parameters);
                stageResult.IsNewUser = loginResult.IsNewUser;
                stageResult.IsReturningUser = loginResult.IsReturningUser;
                stageResult.FacebookReward = loginResult.Coins;
                CompleteStage(stageResult);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                // Any other failure, including NotSupportedException from Login or ProcessMerge,
                // is logged and ends the stage with a failed result.
                Log.ErrorException("Error during Processing PrelobbyStage", ex);
                CompleteStage(new PrelobbyFailedStageResult(Parameters));
            }
        }

        /// <summary>
        /// The result starts as an empty ChooseCredentialsResult. Any other open mode, or an auth
        /// or cancellation exception in the first call, therefore sends the user to the credential
        /// prompt.
        /// </summary>
        public async Task<SuccessfullLoginResult> Login()
        {
            LoginFlowResult result = new ChooseCredentialsResult();
            try
            {
                switch (Parameters.OpenModeType)
                {
                    case PreLobbyStageParams.OpenMode.ForceSocialNetworkLogin:
                        result = await _requestFacade.CallAndRepeatWhileFails(() => _authFacade.LoginWithAsync(CredentialType.Facebook), Screen);
                        break;

                    case PreLobbyStageParams.OpenMode.ApplicationStart:
                        result = await _requestFacade.CallAndRepeatWhileFails(() => _authFacade.PreLoginFlowAsync(), Screen);
                        break;

                    default:
                        break;
                }
            }
            catch (AuthenticationFlowException)
            {
            }
            catch (OperationCanceledException)
            {
            }

            // Taken from the prompt result before that result is replaced, so the returning-user
            // flag is not lost.
            bool wasReturningUser = false;

            if (result is ChooseCredentialsResult)
            {
                var asChooseCredentialsResult = (ChooseCredentialsResult) result;
                wasReturningUser = asChooseCredentialsResult.IsReturningUser;
                // Shows the credential prompt through TryLoginAsync; LoopHelper is given
                // AuthenticationFlowException as the type to repeat on.
                result = await LoopHelper.RepeatWhile<AuthenticationFlowException, LoginFlowResult>(
                                                         () => TryLoginAsync(asChooseCredentialsResult));
            }

            // A merge result, from either the first flow or the prompt, is handled and then
            // replaced by a plain LoggedIn success, so its own fields are dropped.
            if (result is MergeFlowResult)
            {
                var mergeInfo = (MergeFlowResult)result;
                await ProcessMerge(mergeInfo);
                result = new SuccessfullLoginResult(AuthenticationState.LoggedIn);
            }

            if (result is ClientOutOfDateResult)
            {
                Analytics.Instance.ClientOutOfDate();

                var outOfDateResutls = (ClientOutOfDateResult) result;

                // The loop ends only if UpdateIsRequired turns false. Accepting the popup opens
                // the marketplace update page and then shows the popup again.
                while (outOfDateResutls.UpdateIsRequired)
                {
                    var popup = await _screenFactory.AppForceUpdatePopup();

                    bool shouldUpdate = await Screen.ShowModal(popup);
                    if (shouldUpdate)
                    {
                        _applicationMarketplace.OpenUpdatePage();
                    }
                }
            }

            if (result is SuccessfullLoginResult)
            {
                var successResult = (SuccessfullLoginResult) result;
                // OR keeps the user marked as returning if either the prompt result or the final
                // login result says so.
                successResult.IsReturningUser |= wasReturningUser;

                return successResult;
            }

            // Reached by any result that none of the branches above turned into a success.
            throw new NotSupportedException(string.Format("Flow {0} is not supported", result.GetType()));
        }

        /// <summary>
        /// When the merge limit is reached, a popup is shown at most once per social network user
        /// id, and the id is marked as seen before the popup appears. Otherwise, an available merge
        /// runs after the user agrees.
        /// </summary>
        private async Task ProcessMerge(MergeFlowResult mergeInfo)
        {
            if (mergeInfo.MergeLimitReached)
            {
                if (!_userSettings.HasSeenMergeLimit(_userSettings.SocialNetworkUserInfo.Id))
                {
                    _userSettings.SetMergeLimitSeen(_userSettings.SocialNetworkUserInfo.Id);

                    var popup = await _screenFactory.MergeLimitReachedPopup();
                    await Screen.ShowModal(popup);
                }
            }
            else if (mergeInfo.IsMergeAvailable)
            {
                // An experience gain below 0.00001 in magnitude skips the popup and merges
                // straight away. For example, 0 merges silently, while 120 asks the user first.
                bool mergeBenefitsAreZero = Math.Abs(mergeInfo.MergeResultInfo.experience) < 0.00001;
                MergePopupResult userAgree = MergePopupResult.Merge;

                if (!mergeBenefitsAreZero)
                {
                    MergeOldUserPopup mergePopup;
                    // The global overlay covers only the loading and setup of the popup and is
                    // disposed before the modal is shown.
                    using (Static.OverlayManager.ShowGlobalOverlay(""))
                    {
                        mergePopup = await _screenFactory.MergeOldUserPopup;
                        mergePopup.WithOptions(mergeInfo.SnUserInfo.FirstName, 
                            mergeInfo.MergeResultInfo.displayAvailableMerges, 
                            mergeInfo.MergeResultInfo.availableMerges);
                    }
                    userAgree = await Screen.ShowModal(mergePopup);
                }

                switch (userAgree)
                {
                    case MergePopupResult.Merge:
                        await _authFacade.MergeAsync();
                        break;
                    
                    case MergePopupResult.LoginWithoutMerge:
                        break;
                    default:
                        // Any other popup answer throws; Login does not catch this, so it reaches
                        // the general catch in OnRun.
                        throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Prompts for a credential type with the offered coins, switches to loading, and ensures a
        /// guest has a stored GUID. It then logs in with retries through the request facade.
        /// </summary>
        private async Task<LoginFlowResult> TryLoginAsync(ChooseCredentialsResult asChooseCredentialsResult)
        {
            var credentialType = await _loginScreen.LoginPromt(asChooseCredentialsResult.Coins);

            _loginScreen.SwitchToState(LoginScreen.State.Loading);


            if (credentialType == CredentialType.Guest)
            {
                /* Generate next user only on login screen. And just on first login*/
                if (_userSettings.AuthenticationGuid == Guid.Empty.ToString() ||
                    string.IsNullOrWhiteSpace(_userSettings.AuthenticationGuid))
                {
                    _userSettings.AuthenticationGuid = Guid.NewGuid().ToString();
                }
            }

            var result =
                await
                _requestFacade.CallAndRepeatWhileFails(() => _authFacade.LoginWithAsync(credentialType), Screen);

            // The coins shown on the prompt are copied onto the login result, and OnRun passes
            // them on as FacebookReward.
            result.Coins = asChooseCredentialsResult.Coins;

            return result;
        }
    }
}
