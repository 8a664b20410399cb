/*
 * Shows the end-of-scatter popup with the total win when an EndScatterGame message arrives. If the
 * player's choice from ShowNormal is true, it sends a sharing message built from that win, the
 * game id, the icon id and the slot name. Unlike the free-spins popups, this one is not
 * repositioned and uses a fixed fade.
 */
using System;
using Plugin.Common.Slot;
using Plugin.Common.Slot.Events;
using Plugin.Common.Slot.Events.SlotEvents;
using BrivaRix.Common.Managers.SocialSharing;
using BrivaRix.Common.Screens.Popups;
using ReelsEngine.EventArgs.Win;
using Slots.Common;
using Evtero;
using BrivaRix.Common.Screens;
using System.Threading;

namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
    public class EndOfScatterListener : PopupSlotListener, IListener<EndScatterGame>
    {
        private readonly System.Action OnShow;
        private readonly GraphicsSlotGame<ReelsEngine.BaseGame.BaseReelsGame> _currentSlot;
        private readonly int _gameId;
        private readonly string _slotName;

        public EndOfScatterListener(ScreenFactory screenFactory, CancellationToken cancellationToken, IViewContext screen, System.Action onShow, 
            GraphicsSlotGame<ReelsEngine.BaseGame.BaseReelsGame>  currentSlot, IComponentManager componentManager, int gameId, string slotName)
            : base(componentManager, screenFactory, screen, cancellationToken)
        {
            OnShow = onShow;
            _currentSlot = currentSlot;
            _gameId = gameId;
            _slotName = slotName;
        }

        public async void Handle(EndScatterGame message)
        {

            try
            {
                // This AddRef is paired with the Release in finally, which runs whether the popup
                // closes, is cancelled or throws.
                message.Awaiter.AddRef();

                if (_currentSlot != null)
                {
                    // No popup is created when the listener has no slot, but the finally block
                    // still removes any popup and releases the awaiter.
                    var popup = await _screenFactory.EndScatterPopup(_currentSlot.SlotContentManager);
                    _popup = popup;

                    popup.Init(message.TotalWin);
                    popup.Show += OnShow;
                    // Uses a fixed fade of 0.35 instead of PopupConfig.Fade.
                    var shareFacebook = await _screen.ShowNormal(popup, _cancellationToken, 0.35f, Mode.Add);

                    if (shareFacebook)
                    {
                        SlotEventModel.Aggregator.SendMessage<SocialSharingMessage>(new SocialSharingMessage(new ScatterSharing(message.TotalWin, _gameId, message.IconId, _slotName)));
                    }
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
        }
    }
}
