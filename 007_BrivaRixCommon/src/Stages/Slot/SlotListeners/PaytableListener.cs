/*
 * Opens the paytable popup when a PaytablePressed message is handled. Handle sends the opened
 * messages and builds the popup through the screen factory from the current slot's content
 * manager. It then shifts the popup by the PopupConfig centering flags, attaches the OnShow
 * callback and shows it with PopupConfig.Fade under the shared cancellation token. RemovePopup
 * runs in a finally block, and the closed messages follow once handling is awaited, so a cancelled
 * show or a null slot still reports the popup as closed.
 */
using System.Threading;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;

namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
    using System;


    using Evtero;

    using global::Plugin.Common.Slot;
    using global::Plugin.Common.Slot.Events;
    using global::Plugin.Common.Slot.Events.PaytableEvents;
    using global::Plugin.Common.Slot.Events.SlotEvents;
    using ReelsEngine;
    using ReelsEngine.BaseGame;
    using Slots.Common;

    public class PaytableListener : PopupSlotListener, IListener<PaytablePressed>
    {
        private readonly GraphicsSlotGame<BaseReelsGame> _currentSlot;

        private readonly Action OnShow;

        public PaytableListener(ScreenFactory screenFactory, CancellationToken cancellationToken, IViewContext screen, Action onShow, GraphicsSlotGame<BaseReelsGame> currentSlot, IComponentManager componentManager)
            : base(componentManager, screenFactory, screen, cancellationToken)
        {
            this.OnShow = onShow;
            this._currentSlot = currentSlot;
        }

        public async void Handle(PaytablePressed message)
        {
            // The opened messages go out before the slot check, so they are sent even when no
            // popup is built; the matching closed messages are at the end of the method.
            SlotEventModel.Aggregator.SendMessage<PopupIsOpened>();
            SlotEventModel.Aggregator.SendMessage<PaytableIsOpened>();
            var handling = new Awaiter();

            try
            {
                handling.AddRef();
                if (this._currentSlot != null)
                {
                    var paytable = await this._screenFactory.Paytable(this._currentSlot.SlotContentManager);
                    this._popup = paytable;

                    // Shifts the popup along X by half the contest panel width; for example, a
                    // width of 300 moves it 150 units.
                    if (this.PopupConfig.NeedCenterOverSlot)
                    {
                        this._popup.SceneObject.Model.Position +=
                            new Vector2D(this._currentSlot.ContestPanelWidth * 0.5f, 0) ;
                    }

                    // Shifts the popup along Y by half the gap between the slot coordinate height
                    // and the slot's own height; for example, 768 and 640 give 64. With both flags
                    // set, the two offsets add up.
                    if (this.PopupConfig.NeedCenterVertical)
                    {
                        this._popup.SceneObject.Model.Position +=
                            new Vector2D(0, (BrivaRix.Common.Static.Game.DeviceScreen.SlotCoordinateSystem.Height - this._currentSlot.Model.Size.Height) * 0.5f);
                    }

                    (this._popup as Paytable).Show += this.OnShow;
                    await this._screen.ShowNormal(paytable, this._cancellationToken, this.PopupConfig.Fade);
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // This runs even after cancellation, which the empty catch absorbs, so the closed
                // messages below are still reached.
                this.RemovePopup(true);
                handling.Release();
            }
            await handling;
            SlotEventModel.Aggregator.SendMessage<PopupIsClosed>();
            SlotEventModel.Aggregator.SendMessage<PaytableIsClosed>();
        }
    }
}
