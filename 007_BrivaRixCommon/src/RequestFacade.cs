/*
 * Wraps asynchronous server calls in loops that turn known failure exceptions into modal popups
 * and then repeat the call, return, or abandon it. The two CallAndRepeatWhileFails overloads (one
 * call, or a batch of calls) loop until the call succeeds. SafeCall returns after at most one
 * network-failure prompt. All three hand each failure to the same private handlers: Retry,
 * Maintenance, SessionReconnect and NotifyAboutAccountRestoration. Handlers that restart the app
 * go through Reconnect, which opens the PreLobby stage and throws ReconnectInAppException out of
 * the loop; exceptions not named in the catch blocks pass straight through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Stages;
using BrivaRix.Common.Stages.PreLobby;
using BrivaRix.Common.Stages.Plugin;
using Evtero;
using Slots.Common.DeviceInfo;
using Slots.Common.Exceptions;
using Slots.Common.Network;
using Slots.Common.Authentication.SocialNetwork;

namespace BrivaRix.Common
{
    public class RequestFacade : RequestFacadeBase
    {
        /// <summary>
        /// Used to build every popup the handlers show.
        /// </summary>
        private readonly IScreenFactory _screenFactory;
        /// <summary>
        /// Used only by Reconnect to switch to the PreLobby stage.
        /// </summary>
        private readonly IStageManager _stageManager;
        /// <summary>
        /// Used only by the batch overload to force its started requests through.
        /// </summary>
        private readonly RequestManager _requestManager;
        /// <summary>
        /// Written by NotifyAboutAccountRestoration before its popup is shown.
        /// </summary>
        private readonly UserSettings _userSettings;
        /// <summary>
        /// Polled by Maintenance after each popup to decide whether to keep blocking.
        /// </summary>
        private readonly MaintenanceChecker _maintenanceChecker;
        /// <summary>
        /// Read each time a NoResponseException handler runs, to choose the no-internet popup over
        /// the generic error popup.
        /// </summary>
        private readonly INetworkConnectionManager _networkConnectionManager;

        public RequestFacade(
            IStageManager stageManager,
            IScreenFactory screenFactory,
            RequestManager requestManager,
            UserSettings userSettings,
            MaintenanceChecker maintenanceChecker, 
            INetworkConnectionManager networkConnectionManager)
        {
            _stageManager = stageManager;
            _requestManager = requestManager;
            _userSettings = userSettings;
            _maintenanceChecker = maintenanceChecker;
            _networkConnectionManager = networkConnectionManager;
            _screenFactory = screenFactory;
        }

        /// <summary>
        /// Repeats task until it completes, showing a popup between attempts. If
        /// allowCancelRepeating is false, Retry runs with alwaysRetry set, so network errors can
        /// never end the loop. Declining a network popup otherwise throws
        /// RetryingCanceledException. Cancellation of cancelToken surfaces as
        /// OperationCanceledException, even after a successful call, because the token is checked
        /// after task returns.
        /// </summary>
        public async Task<T> CallAndRepeatWhileFails<T>(
            Func<Task<T>> task, IViewContext viewContext,
            CancellationToken cancelToken = default(CancellationToken),
            bool allowCancelRepeating = true)
        {
            T result = default(T);
            var success = false;

            // Handler delegates are built on first use and reused on later failures of the same
            // call.
            Func<Task> retryWithoutInternet = null; 
            Func<Task> retryWithInternet = null;
            Func<Task> maintenance = null;
            Func<Task> restoredOnAnother = null;

            while (!success)
            {
                Func<Task> catchAction = null;
                try
                {
                    result = await task();
                    cancelToken.ThrowIfCancellationRequested();
                    success = true;
                }
                catch (SessionLostException ex)
                {
                    // Not cached like the others because it captures this exception's error code
                    // and criticality.
                    catchAction = () => SessionReconnect(viewContext, ex.ErrorCode, ex.IsCritical, false);
                }
                catch (NoResponseException)
                {
                    if (retryWithoutInternet == null)
                    {
                        // The connection type is read each time the delegate runs, so a retry
                        // prompt reflects the state at that moment, not at first failure.
                        retryWithoutInternet = () => Retry(
                            viewContext: viewContext,
                            canRetry: true,
                            noInternet: _networkConnectionManager.ConnectionType == NetworkConnection.None,
                            alwaysRetry: !allowCancelRepeating);
                    }
                    catchAction = retryWithoutInternet;
                }
                catch (SocialNetworkNoInternetException)
                {
                    if (retryWithInternet == null)
                    {
                        retryWithInternet = () => Retry(
                            viewContext: viewContext,
                            canRetry: true,
                            noInternet: true,
                            alwaysRetry: !allowCancelRepeating);
                    }
                    catchAction = retryWithInternet;
                }
                catch (MaintenanceModeException)
                {
                    if (maintenance == null)
                    {
                        maintenance = () => Maintenance(viewContext);
                    }
                    catchAction = maintenance;
                }
                catch (AccountRestoredOnAnotherDeviceException)
                {
                    if (restoredOnAnother == null)
                    {
                        restoredOnAnother = () => NotifyAboutAccountRestoration(viewContext);
                    }
                    catchAction = restoredOnAnother;
                }

                // Stays null only on success, so the loop exits without a handler call.
                if (catchAction != null)
                {
                    cancelToken.ThrowIfCancellationRequested();
                    await catchAction();
                }
            }

            return result;
        }
        
        /// <summary>
        /// Unlike CallAndRepeatWhileFails, network failures do not loop. After the popup, the
        /// method either returns a result whose Success was never set to true, or lets
        /// RetryingCanceledException escape if the user declines. Maintenance, session and
        /// restoration failures still repeat the call. If reconnectHack is true, SessionReconnect
        /// skips the stage switch and throws ReconnectInAppException directly.
        /// </summary>
        public virtual async Task<SafeCallResult<T>> SafeCall<T>(
            Func<Task<T>> task, IViewContext viewContext,
            CancellationToken cancelToken = default(CancellationToken),
            bool reconnectHack = false)
        {
            var result = new SafeCallResult<T>();
            var success = false;

            Func<Task> retryWithoutInternet = null;
            Func<Task> retryWithInternet = null;
            Func<Task> maintenance = null;
            Func<Task> restoredOnAnother = null;

            while (!success)
            {
                Func<Task> catchAction = null;
                try
                {
                    result.Result = await task();
                    cancelToken.ThrowIfCancellationRequested();
                    result.Success = true;
                    return result;
                }
                catch (SessionLostException ex)
                {
                    catchAction = () => SessionReconnect(viewContext, ex.ErrorCode, ex.IsCritical, reconnectHack);
                }
                catch (NoResponseException)
                {
                    if (retryWithoutInternet == null)
                    {
                        retryWithoutInternet = () => Retry(
                            viewContext: viewContext,
                            canRetry: false,
                            noInternet: _networkConnectionManager.ConnectionType == NetworkConnection.None);
                    }
                    catchAction = retryWithoutInternet;
                    // Ends the loop after this handler, so the caller gets an unsuccessful result
                    // instead of another attempt.
                    success = true;
                }
                catch (SocialNetworkNoInternetException)
                {
                    if (retryWithInternet == null)
                    {
                        retryWithInternet = () => Retry(
                            viewContext: viewContext,
                            canRetry: false,
                            noInternet: true);
                    }
                    catchAction = retryWithInternet;
                    success = true;
                }
                catch (MaintenanceModeException)
                {
                    if (maintenance == null)
                    {
                        maintenance = () => Maintenance(viewContext);
                    }
                    catchAction = maintenance;
                }
                catch (AccountRestoredOnAnotherDeviceException)
                {
                    if (restoredOnAnother == null)
                    {
                        restoredOnAnother = () => NotifyAboutAccountRestoration(viewContext);
                    }
                    catchAction = restoredOnAnother;
                }

                cancelToken.ThrowIfCancellationRequested();
                // Never null here: every catch assigns it, success returns early, and other
                // exceptions leave the method.
                await catchAction();
            }

            return result;
        }

        /// <summary>
        /// Starts every delegate, waits for all of them and returns their results in the order of
        /// tasks. A failure in any one retries the whole batch, calling every delegate again,
        /// including those that had already succeeded.
        /// </summary>
        public async Task<List<object>> CallAndRepeatWhileFails(
            List<Func<Task<object>>> tasks, IViewContext viewContext,
            CancellationToken cancelToken = default(CancellationToken),
            bool allowCancelRepeating = true)
        {
            var result = new List<object>();
            var success = false;

            Func<Task> retryWithoutInternet = null;
            Func<Task> retryWithInternet = null;
            Func<Task> maintenance = null;
            Func<Task> restoredOnAnother = null;

            while (!success)
            {
                // Recreated each attempt so results from a failed attempt never reach the returned
                // list.
                result = new List<object>();
                Func<Task> catchAction = null;
                try
                {
                    var taskResults = tasks.Select(f => f()).ToList();
                    // Runs after all delegates have been invoked, once per attempt.
                    _requestManager.ForceMakeRequests();
                    // Awaiting WhenAll rethrows the first failed task's exception, so the catch
                    // blocks below see it as if a single call had failed.
                    var results = await Task.WhenAll(taskResults);
                    cancelToken.ThrowIfCancellationRequested();
                    result.AddRange(results);
                    success = true;
                }
                catch (SessionLostException ex)
                {
                    catchAction = () => SessionReconnect(viewContext, ex.ErrorCode, ex.IsCritical, false);
                }
                catch (NoResponseException)
                {
                    if (retryWithoutInternet == null)
                    {
                        retryWithoutInternet = () => Retry(
                            viewContext: viewContext,
                            canRetry: true,
                            noInternet: _networkConnectionManager.ConnectionType == NetworkConnection.None,
                            alwaysRetry: !allowCancelRepeating);
                    }
                    catchAction = retryWithoutInternet;
                }
                catch (SocialNetworkNoInternetException)
                {
                    if (retryWithInternet == null)
                    {
                        retryWithInternet = () => Retry(
                            viewContext: viewContext,
                            canRetry: true,
                            noInternet: true,
                            alwaysRetry: !allowCancelRepeating);
                    }
                    catchAction = retryWithInternet;
                }
                catch (MaintenanceModeException)
                {
                    if (maintenance == null)
                    {
                        maintenance = () => Maintenance(viewContext);
                    }
                    catchAction = maintenance;
                }
                catch (AccountRestoredOnAnotherDeviceException)
                {
                    if (restoredOnAnother == null)
                    {
                        restoredOnAnother = () => NotifyAboutAccountRestoration(viewContext);
                    }
                    catchAction = restoredOnAnother;
                }

                if (catchAction != null)
                {
                    cancelToken.ThrowIfCancellationRequested();
                    await catchAction();
                }
            }

            return result;
        }

        private async Task NotifyAboutAccountRestoration(IViewContext viewContext)
        {
            try
            {
                // Settings are changed before the popup, so they stay changed even if showing it
                // is cancelled.
                _userSettings.AccountWasRestored = false;
                _userSettings.AuthenticationGuid = Guid.NewGuid().ToString();

                var Popup = await _screenFactory.AccountRestoredOnAnotherDevicePopup();
                await viewContext.ShowModal(Popup, CancellationToken.None, 0.35f);

                // Always throws, so on the normal path this method never returns to the caller's
                // loop; only a cancelled popup lets the call be repeated.
                Reconnect();
            }
            catch (OperationCanceledException) { }
        }
        /// <summary>
        /// Blocks with the maintenance popup until CheckMaintenanceModeAsync returns false. Each
        /// pass shows the popup again before checking, and a cancelled popup ends the wait early.
        /// </summary>
        private async Task Maintenance(IViewContext viewContext)
        {
            try
            {
                while (true)
                {
                    var popup = await _screenFactory.MaintenanceModePopup();
                    await viewContext.ShowModal(popup, CancellationToken.None, 0.35f);

                    var hasErrors = await _maintenanceChecker.CheckMaintenanceModeAsync();
                    if (!hasErrors)
                    {
                        return;
                    }
                }
            }
            catch (OperationCanceledException) { }
        }

        /// <summary>
        /// Shows a network error popup and throws RetryingCanceledException when the user declines,
        /// unless alwaysRetry is set. Returning normally tells the caller's loop to try again.
        /// </summary>
        private async Task Retry(IViewContext viewContext, bool canRetry, bool noInternet = true, bool alwaysRetry = false)
        {
            // Starts true so a cancelled popup counts as a request to repeat.
            var repeat = true;
            try
            {
                if (noInternet)
                {
                    var noInternetPopup = await _screenFactory.NoInternetConnectionPopup(canRetry);
                    repeat = await viewContext.ShowModal(noInternetPopup, CancellationToken.None, 0.35f);
                }
                else
                {
                    var somethingWentWrongPopup = await _screenFactory.SomethingWentWrong();
                    var result = await viewContext.ShowModal(somethingWentWrongPopup, CancellationToken.None, 0.35f);
                    // The generic popup returns a ReconnectPopupResult, not a bool, so only the
                    // Reconnect choice asks for a repeat.
                    repeat = result == ReconnectPopupResult.Reconnect;
                }
            }
            catch (OperationCanceledException) { }

            if (!alwaysRetry && !repeat)
            {
                throw new RetryingCanceledException();
            }
        }

        /// <summary>
        /// Shows a session popup, then ends the call with ReconnectInAppException, by restarting
        /// through Reconnect or, when reconnectHack is set, without switching stage.
        /// </summary>
        private async Task SessionReconnect(IViewContext viewContext, long errorCode, bool isCritical, bool reconnectHack)
        {
            try
            {
                GenericPopup popup;
                // These two error codes get the PlayingAround popup; every other code gets the
                // session-expired one.
                if (errorCode == -1103 || errorCode == -1101)
                {
                    popup = await _screenFactory.PlayingAroundPopup();
                }
                else
                {
                    popup = await _screenFactory.SessionExpiredPopup();
                }

                await viewContext.ShowModal(popup, CancellationToken.None, 0.35f);
            }
            catch (OperationCanceledException)
            {
                // Leaves without reconnecting, so the caller's loop simply calls the task again.
                return;
            }

            if (!reconnectHack)
            {
                Reconnect();
            }
            else
            {
                throw new ReconnectInAppException();
            }
        }

        private void Reconnect()
        {
            // Restarts in ApplicationStart mode, headed for the lobby with the lobby preloader;
            // the throw below then abandons the caller's retry loop.
            _stageManager.PreLobby(new PreLobbyStageParams(PreLobbyStageParams.OpenMode.ApplicationStart)
            {
                Target = new LobbyStageTargetPath(),
                Preloader = _stageManager.Factory.LobbyPreloader()
            });
            // Stop current request
            throw new ReconnectInAppException();
        }
    }
}
