/*
 * Holds the caller back while free device storage is below a fixed threshold, showing a
 * not-enough-storage modal again and again until the space check passes. The checker's own
 * not-enough-space event also raises the popup, on the game thread. The popup goes to the given
 * view context or, failing that, the current stage's screen.
 */
namespace BrivaRix.Common.Managers
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using BrivaRix.Common.Screens;
    using BrivaRix.Common.Screens.Popups;
    using BrivaRix.Common.Stages;
    using NLog;
    using Slots.Common;
    using Slots.Common.DeviceInfo;
    using Slots.Common.Helpers;

    public class DeviceSpaceController
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly DeviceSpaceChecker _deviceSpaceChecker;
        private readonly ScreenFactory _screenFactory;
        private readonly StageManager _stageManager;

        public DeviceSpaceController(DeviceSpaceChecker deviceSpaceChecker, ScreenFactory screenFactory, StageManager stageManager)
        {
            _deviceSpaceChecker = deviceSpaceChecker;
            // The handler ignores the event arguments and passes no context or token, so the popup
            // uses the current stage's screen and cannot be cancelled.
            _deviceSpaceChecker.GotNotEnoughSpaceMessage += delegate { Static.Dispatcher.ToGameThreadAsync(() => ShowNotEnoughSpacePopup()); };
            _screenFactory = screenFactory;
            _stageManager = stageManager;
        }

        public async Task EnsureDeviceHasEnoughFreeSpace(IViewContext context = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            try
            {
                // The threshold is 10485760, which is 10 × 1024 × 1024. Each pass awaits the
                // modal, so if space is still short after it closes, the popup shows again.
                while (!_deviceSpaceChecker.HasEnoughSpace(10485760L))
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    await ShowNotEnoughSpacePopup(context, cancellationToken);
                }
            }
            catch (OperationCanceledException) { }
            catch (Exception ex)
            {
                // Any other failure is logged and swallowed, so this method completes without
                // throwing.
                Log.ErrorException($"{nameof(EnsureDeviceHasEnoughFreeSpace)}", ex);
            }
        }

        private async Task ShowNotEnoughSpacePopup(IViewContext context = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (context == null)
            {
                // A passed context takes precedence, and the current stage's screen is only the
                // fallback.
                context = _stageManager.CurrentStage.Screen;
            }

            // With no explicit context and no current screen there is nowhere to show the popup,
            // so this yields the calling thread and returns, and the loop above then checks space again.
            if (context == null)
            {
                await Task.Yield();
                return;
            }

            try
            {
                cancellationToken.ThrowIfCancellationRequested();

                var popup = await _screenFactory.NotEnoughStoragePopup().WithCancellation(cancellationToken);

                await context.ShowModal(popup, cancellationToken, 0.35f);
            }
            catch (OperationCanceledException)
            {
                // A cancelled creation or display ends quietly; the caller's loop then rechecks
                // space and, if it is still low, its own cancellation check ends the wait.
                return;
            }
        }
    }
}
