/*
 * Shows the start-of-re-spins popup when a re-spin Start message arrives. It announces that a
 * popup is open, then builds the popup for the current slot. It can offset the popup to centre it
 * as PopupConfig asks, then fills it with the maximum and current re-spin counts and shows it. The
 * finally block removes the popup and releases the message's awaiter on every exit from the try,
 * including cancellation and a missing slot.
 */
using System;
using System.Threading;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using Evtero;
using static ReelsEngine.EventArgs.ReSpins;
using Task = System.Threading.Tasks.Task;
using Slots.Common;
using static Plugin.Common.Slot.Events.SlotEventModel;
using Plugin.Common.Slot.Events.SlotEvents;

namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
    public class StartOfReSpinListener: AbstractFreeSpinListenerListener, IListener<Start>
    {
        public StartOfReSpinListener(ScreenFactory screenFactory, CancellationToken cancellationToken, IViewContext screen, Action onShow, global::Plugin.Common.Slot.GraphicsSlotGame<ReelsEngine.BaseGame.BaseReelsGame> currentSlot, IComponentManager componentManager) : base(componentManager, screenFactory, screen, currentSlot, cancellationToken)
        {
            OnShow = onShow;
        }

        private readonly Action OnShow;

        public async void Handle(Start message)
        {
            // This is sent before the null-slot check, so it goes out even when no popup follows.
            Aggregator.SendMessage<PopupIsOpened>(null);

            try
            {
                {
                    if (_currentSlot is null)
                    {
                        return;
                    }

                    var popupAwaiter = await _screenFactory.StartReSpinsPopup(_currentSlot.SlotContentManager, GetSceneName(message));

                    _popup = popupAwaiter;

                    if (PopupConfig.NeedCenterOverSlot)
                    {
                        // The popup moves by half the contest panel width; a 200-wide panel shifts
                        // it 100 units.
                        popupAwaiter.SceneObject.Model.Position += new Vector2D(_currentSlot.ContestPanelWidth * 0.5f, 0);
                    }

                    if (PopupConfig.NeedCenterVertical)
                    {
                        // The offset is half the gap between screen and slot heights; 1080 and 900
                        // give 90.
                        popupAwaiter.SceneObject.Model.Position += new Vector2D(0, (Static.Game.DeviceScreen.SlotCoordinateSystem.Height - _currentSlot.Model.Size.Height) * 0.5f);
                    }

                    popupAwaiter.Init(message.MaxReSpinAmount, message.ReSpinsAmount);

                    popupAwaiter.Show += OnShow;

                    await _screen.ShowNormal(popupAwaiter, _cancellationToken, PopupConfig.Fade);
                }
            }
            catch (OperationCanceledException)
            {
                //no need to handle this exception
            }
            finally
            {
                RemovePopup(true);

                // The release comes after removal, so whatever waits on the message resumes only
                // once the popup is gone.
                message.Awaiter.Release();
            }
        }

        /// <summary>
        /// Subclasses can override this to choose another scene; the message is unused here.
        /// </summary>
        protected virtual string GetSceneName(Start message)
        {
            return $"slot/popups/start_respins/scene.object";
        }
    }
}
