/*
 * Handles the end of free spins. It hides the free-spins background and announces an opened popup.
 * It then loads an end popup whose scene path comes from the overridable GetSceneName, shows it,
 * and optionally raises a social-sharing message. Afterwards it closes out the free-spins state on
 * the slot. The three subclasses here change only how the scene path is chosen from the win amount
 * and mode id.
 */
using System;
using Plugin.Common.Slot;
using Plugin.Common.Slot.Events;
using Plugin.Common.Slot.Events.SlotEvents;
using BrivaRix.Common.Managers.SocialSharing;
using BrivaRix.Common.Screens.Popups;
using ReelsEngine;
using ReelsEngine.BaseGame;
using static ReelsEngine.EventArgs.FreeSpins;
using ReelsEngine.EventArgs.Win;
using Slots.Common;
using Evtero;
using BrivaRix.Common.Screens;
using System.Threading;
using static BrivaRix.Common.Static;
using Evtero.Scene;

namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
    public class EndOfFreeSpinListener : AbstractFreeSpinListenerListener, IListener<End>
    {
        private readonly System.Action OnShow;

        public EndOfFreeSpinListener(ScreenFactory screenFactory, CancellationToken cancellationToken, IViewContext screen, System.Action onShow, GraphicsSlotGame<BaseReelsGame> currentSlot, IComponentManager componentManager)
            : base(componentManager, screenFactory, screen, currentSlot, cancellationToken)
        {
            _screenFactory = screenFactory;
            _cancellationToken = cancellationToken;
            _screen = screen;
            OnShow = onShow;
            _currentSlot = currentSlot;
        }

        /// <summary>
        /// Cancellation is swallowed, so the steps after finally still run when the popup is
        /// cancelled. Any other exception skips them after the finally block has run.
        /// </summary>
        public async void Handle(End message)
        {

            try
            {
                HideFreeSpinsBg();
                SlotEventModel.Aggregator.SendMessage<PopupIsOpened>();

                if (_currentSlot != null)
                {
                    // The scene name is resolved per message, letting subclasses pick a different
                    // popup for wins, losses or modes.
                    var popup = await _screenFactory.EndFreeSpinsPopup(_currentSlot.SlotContentManager, GetSceneName(message));
                    _popup = popup;

                    if (PopupConfig.NeedCenterOverSlot)
                    {
                        _popup.SceneObject.Model.Position += new Vector2D(_currentSlot.ContestPanelWidth * .5f, 0);
                    }
                    if (PopupConfig.NeedCenterVertical)
                    {
                        // Centres vertically by half the spare height: a coordinate height of 1080
                        // and a slot height of 900 move the popup down 90.
                        _popup.SceneObject.Model.Position += new Vector2D(0, (DeviceScreen.SlotCoordinateSystem.Height - _currentSlot.Model.Size.Height) * .5f);
                    }

                    // OnShow is subscribed after Init and before ShowNormal, so it is attached by
                    // the time the popup is shown.
                    popup.Init(message.WinAmount, message.TotalFreeSpins);
                    popup.Show += OnShow;
                    // ShowNormal returns a flag; only a true result sends the free-spins sharing
                    // message.
                    var shareFacebookFriends = await _screen.ShowNormal(popup, _cancellationToken, PopupConfig.Fade, Mode.Add);

                    if (shareFacebookFriends)
                    {
                        SlotEventModel.Aggregator.SendMessage<SocialSharingMessage>(new SocialSharingMessage(new FreeSpinsSharing()));
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // The popup is removed and the awaiter released before FreeSpinsEnded runs below,
                // so the waiting side resumes first.
                RemovePopup();
                message.Awaiter.Release();
            }

            if (PopupConfig.NeedSendCloseEvent)
            {
                SlotEventModel.Aggregator.SendMessage<PopupIsClosed>();
            }

            _currentSlot.FreeSpinsEnded();

            // The background sound is restarted only while auto spins are active.
            if (FreeSpinsBgSound != null)
            {
                if (_currentSlot.SlotState.IsAutoSpins)
                    FreeSpinsBgSound.Play();
            }
        }

        /// <summary>
        /// Base scene used when no subclass overrides the choice.
        /// </summary>
        protected virtual string GetSceneName(End message)
        {
            return "slot/popups/freespins/scene.object";
        }
    }

    internal class CustomEndOfFreeSpinListener : EndOfFreeSpinListener
    {
        public CustomEndOfFreeSpinListener(ScreenFactory screenFactory, CancellationToken cancellationToken, IViewContext screen, System.Action onShow, GraphicsSlotGame<BaseReelsGame> currentSlot, IComponentManager componentManager)
            : base(screenFactory, cancellationToken, screen, onShow, currentSlot, componentManager)
        {
        }

        protected override string GetSceneName(End message)
        {
            // A win of zero falls back to the shared scene. Any other amount picks a mode-specific
            // folder: mode id 2 gives slot/popups/freespins2/scene.object.
            if (message.WinAmount != 0)
            {
                return string.Format("slot/popups/freespins{0}/scene.object", message.FreeSpinModeId);
            }
            return "slot/popups/freespins/scene.object";
        }
    }

    internal class CustomEndOfFreeSpinWinLoseListener : EndOfFreeSpinListener
    {
        public CustomEndOfFreeSpinWinLoseListener(ScreenFactory screenFactory, CancellationToken cancellationToken, IViewContext screen, System.Action onShow, GraphicsSlotGame<BaseReelsGame> currentSlot, IComponentManager componentManager)
            : base(screenFactory, cancellationToken, screen, onShow, currentSlot, componentManager)
        {
        }

        protected override string GetSceneName(End message)
        {
            // Chooses between separate win and lose scenes. Any nonzero amount, including a
            // negative one, counts as a win.
            if (message.WinAmount != 0)
            {
                return "slot/popups/freespins_win/scene.object";
            }
            return "slot/popups/freespins_lose/scene.object";
        }
    }
}
