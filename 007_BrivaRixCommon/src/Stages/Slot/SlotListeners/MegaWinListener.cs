/*
 * Responds to a MegaWin event by creating the mega-win popup and showing it modally. It holds a
 * reference on the event's awaiter from before the popup is requested until the modal returns or
 * creation is cancelled.
 */
using System.Threading;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using JetBrains.Annotations;
using Evtero;
using Plugin.Common.Slot.Events.ExtraWinEvents;
using Slots.Common;
using Slots.Common.Helpers;

namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
    [UsedImplicitly]
    public class MegaWinListener : PopupSlotListener, IListener<MegaWin>
    {
        public MegaWinListener(IComponentManager componentManager, ScreenFactory screenFactory, IViewContext screen, CancellationToken cancellationToken)
            : base(componentManager, screenFactory, screen, cancellationToken)
        {
        }

        /// <summary>
        /// The handler is async void, so it returns to its caller at the first await; the awaiter
        /// reference is the only link between this work and the event's sender.
        /// </summary>
        public async void Handle(MegaWin message)
        {
            message.Awaiter.AddRef();
            try
            {
                try
                {
                    // Only popup creation observes _cancellationToken. ShowModal gets no token, so
                    // cancellation can interrupt creation but not the shown modal.
                    var popup = await _screenFactory.MegaWinPopup().WithCancellation(_cancellationToken);
                    popup.Init();
                    await _screen.ShowModal(popup);
                }
                catch (System.OperationCanceledException)
                {
                }
            }
            finally
            {
                // This release in finally pairs the AddRef above on every exit path, including a
                // swallowed cancellation or any other exception.
                message.Awaiter.Release();
            }
        }
    }
}
