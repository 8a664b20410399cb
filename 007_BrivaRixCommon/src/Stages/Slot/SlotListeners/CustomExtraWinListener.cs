/*
 * Shows a custom extra-win popup modally when a CustomExtraWin message arrives, then tears it down
 * and releases the message's awaiter. The screen factory builds the popup from the slot's content
 * manager, using the scene path and animation state carried by the message. When the popup config
 * asks for it, the popup is moved and scaled to match the slot.
 */
using System;
using ReelsEngine.EventArgs.Win;
using Slots.Common;
using Evtero;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using Plugin.Common.Slot;
using Plugin.Common.Slot.Events.ExtraWinEvents;
using Slots.Common.Helpers;

namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
    internal class CustomExtraWinListener : PopupSlotListener, IListener<CustomExtraWin>
    {
        protected GraphicsSlotGame<ReelsEngine.BaseGame.BaseReelsGame> _currentSlot;

        public CustomExtraWinListener(IComponentManager componentManager, ScreenFactory screenFactory, IViewContext screen, System.Threading.CancellationToken cancellationToken, GraphicsSlotGame<ReelsEngine.BaseGame.BaseReelsGame> currentSlot)
            : base(componentManager, screenFactory, screen, cancellationToken)
        {
            _currentSlot = currentSlot;
        }

        public async void Handle(CustomExtraWin message)
        {
            {
                // Declared outside the try so the finally block can release and dispose whatever
                // popup was created. That step is skipped when creation was cancelled or failed
                // before assignment.
                CustomExtraWinPopup popup = null;
                try
                {
                    popup = await _screenFactory.CustomExtraWinPopup(_currentSlot.SlotContentManager, message.ScenePath, message.StateAnim).WithCancellation(_cancellationToken);
                    if (PopupConfig.NeedCenterOverSlot)
                    {
                        // Shifts right by half the contest panel width; a width of 200 moves the
                        // popup 100 units along x.
                        popup.SceneObject.Model.Position += new Evtero.Vector2D(_currentSlot.ContestPanelWidth * .5f, 0);
                        popup.SceneObject.Model.Scale = _currentSlot.Model.Scale;
                    }

                    popup.Init();
                    await _screen.ShowModal(popup);
                }
                catch (OperationCanceledException) { }
                finally
                {
                    if (popup != null)
                    {
                        popup.Release();
                        popup.Dispose();
                    }
                    // Runs on every exit path, so whoever waits on the awaiter is released even
                    // after cancellation.
                    message.Awaiter.Release();
                }

            }
        }
    }
}
