/*
 * Shows the start-respins popup for a last respin message, positions it by PopupConfig and wires
 * it to a show callback, then releases the message's awaiter. PopupIsOpened is always sent first,
 * but PopupIsClosed is sent only when the config asks for it. Afterwards the free spins background
 * sound plays in auto or free spins.
 */
using System;
using System.Threading;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using Evtero;
using Evtero.Scene;
using Plugin.Common;
using Plugin.Common.Slot;
using Plugin.Common.Slot.Events;
using Plugin.Common.Slot.Events.SlotEvents;
using ReelsEngine;
using static ReelsEngine.EventArgs.ReSpins;
using Slots.Common;
using static BrivaRix.Common.Static;

namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
    public class LastReSpinListener : AbstractFreeSpinListenerListener, IListener<Last>
    {
        /// <summary>
        /// Callback attached to each popup's Show event before the popup is displayed.
        /// </summary>
        private readonly Action OnShow;

        public LastReSpinListener(ScreenFactory screenFactory, CancellationToken cancellationToken,
            IViewContext screen, Action onShow, GraphicsSlotGame<ReelsEngine.BaseGame.BaseReelsGame> currentSlot, IComponentManager componentManager)
            : base(componentManager, screenFactory, screen, currentSlot, cancellationToken)
        {
            _screenFactory = screenFactory;
            _cancellationToken = cancellationToken;
            _screen = screen;
            OnShow = onShow;
            _currentSlot = currentSlot;
        }

        public async void Handle(Last message)
        {
            Awaiter awaiter = message.Awaiter;
            SlotEventModel.Aggregator.SendMessage<PopupIsOpened>();

            try
            {
                // With no slot the popup is skipped, but the finally block still runs RemovePopup
                // and releases the awaiter.
                if (_currentSlot != null)
                {
                    var popup =
                        await
                            _screenFactory.StartReSpinsPopup(_currentSlot.SlotContentManager,
                                GetSceneName(message));
                    _popup = popup;
                    if (PopupConfig.NeedCenterOverSlot)
                    {
                        popup.SceneObject.Model.Position +=
                            new Vector2D(_currentSlot.ContestPanelWidth*0.5f, 0f);
                    }

                    if (PopupConfig.NeedCenterVertical)
                    {
                        // Centres the popup vertically within the slot coordinate system, e.g. a
                        // height of 1080 with a 900-high slot offsets it by 90.
                        popup.SceneObject.Model.Position +=
                            new Vector2D(0f,
                                (DeviceScreen.SlotCoordinateSystem.Height - ((SceneObject)_currentSlot).Model.Size.Height)*0.5f);
                    }

                    popup.Init(message.MaxReSpinAmount, message.ReSpinsAmount);
                    // Subscribed before ShowNormal so the callback is in place when the popup
                    // appears.
                    popup.Show += OnShow;
                    await _screen.ShowNormal(popup, _cancellationToken, PopupConfig.Fade);
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                RemovePopup(true);
                awaiter.Release();
            }

            if (PopupConfig.NeedSendCloseEvent)
            {
                SlotEventModel.Aggregator.SendMessage<PopupIsClosed>();
            }

            // Runs after the popup flow ends, including after cancellation, because the catch
            // swallows OperationCanceledException.
            if (FreeSpinsBgSound != null)
            {
                if (_currentSlot.SlotState.IsAutoSpins || _currentSlot.SlotState.IsFreeSpins)
                {
                    FreeSpinsBgSound.Play();
                }
            }
        }

        /// <summary>
        /// Virtual so derived listeners can load the respins popup from another scene path; the
        /// message is passed in for that choice.
        /// </summary>
        protected virtual string GetSceneName(Last message)
        {
            return "slot/popups/start_respins/scene.object";
        }
    }
}
