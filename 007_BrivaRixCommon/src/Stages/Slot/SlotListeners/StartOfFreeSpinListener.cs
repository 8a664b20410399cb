/*
 * Handles the start of free spins. It attaches the free-spins background to the slot's tickable
 * tree and announces an opened popup. It then shows a start popup built from the amount and
 * current count of free spins. Afterwards it detaches the background and calls
 * ShowFreeSpinsBg(false). The scene path comes from the overridable GetSceneName, and the subclass
 * makes it depend on the mode id.
 */
using System;
using Plugin.Common.Slot;
using Plugin.Common.Slot.Events;
using Plugin.Common.Slot.Events.SlotEvents;
using Plugin.Common.Slot.Events.SoundEvents;
using BrivaRix.Common.Screens.Popups;
using ReelsEngine;
using ReelsEngine.BaseGame;
using static ReelsEngine.EventArgs.FreeSpins;
using Slots.Common;
using BrivaRix.Common.Screens;
using System.Threading;
using Evtero;

namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
    public class StartOfFreeSpinListener : AbstractFreeSpinListenerListener, IListener<Start>
    {
        private readonly System.Action OnShow;

        public StartOfFreeSpinListener(ScreenFactory screenFactory, CancellationToken cancellationToken, IViewContext screen, System.Action onShow, GraphicsSlotGame<BaseReelsGame> currentSlot, IComponentManager componentManager)
            : base(componentManager, screenFactory, screen, currentSlot, cancellationToken)
        {
            OnShow = onShow;
        }
            
        public async void Handle(Start message)
        {

            try
            {
                // The background is attached before the popup loads and detached only after the
                // finally block, so it stays in the tickable tree while the popup is shown.
                _currentSlot.Tickable.AddChild(FreeSpinsBg);
                SlotEventModel.Aggregator.SendMessage<PopupIsOpened>();

                if (_currentSlot != null)
                {
                    var popup = await _screenFactory.StartFreeSpinsPopup(_currentSlot.SlotContentManager, GetSceneName(message));
                    _popup = popup;
                    if (PopupConfig.NeedCenterOverSlot)
                    {
                        _popup.SceneObject.Model.Position += new Evtero.Vector2D(_currentSlot.ContestPanelWidth * .5f, 0);
                    }
                    if (PopupConfig.NeedCenterVertical)
                    {
                        // Moves the popup down by half the difference between the
                        // coordinate-system height and the slot height, e.g. 1080 and 900 give 90.
                        _popup.SceneObject.Model.Position += new Evtero.Vector2D(0, (Static.Game.DeviceScreen.SlotCoordinateSystem.Height - _currentSlot.Model.Size.Height) * .5f);
                    }
                    popup.Init(message.FreeSpinsAmount, message.CurrentFreeSpins);
                    popup.Show += OnShow;
                    await _screen.ShowNormal(popup, _cancellationToken, PopupConfig.Fade, Mode.Add);
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                RemovePopup();
                message.Awaiter.Release();
            }

            // StartFreeSpinsClose is sent only when the message's CurrentFreeSpins is exactly
            // zero. A message with a count of 5, for example, sends nothing.
            if (message.CurrentFreeSpins == 0)
            {
                SlotEventModel.Aggregator.SendMessage<StartFreeSpinsClose>();
            }

            // Runs after cancellation as well, because the catch swallows
            // OperationCanceledException.
            _currentSlot.Tickable.RemoveChild(FreeSpinsBg);
            ShowFreeSpinsBg(false);
        }   

        protected virtual string GetSceneName(Start message)
        {
            return "slot/popups/start_freespins/scene.object";
        }
    }

    internal class CustomStartOfFreeSpinListener : StartOfFreeSpinListener
    {
        public CustomStartOfFreeSpinListener(ScreenFactory screenFactory, CancellationToken cancellationToken, IViewContext screen, System.Action onShow, GraphicsSlotGame<ReelsEngine.BaseGame.BaseReelsGame> currentSlot, IComponentManager componentManager)
            :base(screenFactory, cancellationToken, screen, onShow, currentSlot, componentManager)
		{
		}

        /// <summary>
        /// Places the mode id in the folder name: mode 3 gives
        /// slot/popups/start_freespins3/scene.object.
        /// </summary>
        protected override string GetSceneName(Start message)
        {
            return string.Format("slot/popups/start_freespins{0}/scene.object", message.FreeSpinModeId);
        }
    }
}
