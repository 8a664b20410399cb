/*
 * Shows the N-in-a-row popup for an NKindeInRow event on the current slot, bracketed by
 * PopupIsOpened and PopupIsClosed messages on the slot event aggregator. The popup is shifted
 * right by half the contest panel width and run with the event's count, and the caller's onShow
 * callback is attached to its Show event while it is shown. The event's awaiter is referenced
 * during display and released in finally. The handler then awaits that awaiter before announcing
 * the close.
 */
using System;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using Evtero;
using Plugin.Common.Slot;
using Plugin.Common.Slot.Events.ExtraWinEvents;
using Plugin.Common.Slot.Events.SlotEvents;
using ReelsEngine;
using Slots.Common;
using Plugin.Common.Slot.Events;
using Slots.Common.Exceptions;
using Slots.Common.Helpers;

namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
    internal class NKindeInRowListener : PopupSlotListener, IListener<NKindeInRow>
    {
        private readonly GraphicsSlotGame<ReelsEngine.BaseGame.BaseReelsGame> _currentSlot;
        private readonly Action OnShow;

        public NKindeInRowListener(IComponentManager componentManager, ScreenFactory screenFactory, IViewContext screen, Action onShow,
            GraphicsSlotGame<ReelsEngine.BaseGame.BaseReelsGame> currentSlot, System.Threading.CancellationToken cancellationToken) : base(componentManager, 
            screenFactory, screen, cancellationToken)
        {
            OnShow = onShow;
            _currentSlot = currentSlot;
        }

        public async void Handle(NKindeInRow message)
        {
            // Sent before the slot check, so PopupIsOpened goes out even when nothing is shown;
            // the matching PopupIsClosed at the end still follows.
            SlotEventModel.Aggregator.SendMessage<PopupIsOpened>();

            var locker = message.Awaiter;
            try
            {
                locker.AddRef();
                // With no current slot, no popup is built, but the finally block and the closing
                // message still run.
                if (_currentSlot != null)
                {
                    var popup = await _screenFactory.NKindeInRowPopup(_currentSlot.SlotContentManager);
                    // With ContestPanelWidth 200, the popup moves 100 units right and keeps its
                    // vertical position.
                    popup.SceneObject.Model.Position += new Vector2D(_currentSlot.ContestPanelWidth * 0.5f, 0);

                    // Stored in the base field so that RemovePopup(true) in the finally block can
                    // act on this popup.
                    _popup = popup;
                    popup.Show += OnShow;
                    popup.Run(message.Count);

                    await _screen.ShowNormal(popup, _cancellationToken);
                    popup.Show -= OnShow;
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                RemovePopup(true);
                locker.Release();
            }

            // Awaits the awaiter itself after dropping this handler's reference, so PopupIsClosed
            // is sent only once the awaiter completes.
            await locker;

            SlotEventModel.Aggregator.SendMessage<PopupIsClosed>();
        }
    }
}
