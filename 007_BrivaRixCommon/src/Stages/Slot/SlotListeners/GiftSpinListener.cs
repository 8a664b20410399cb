/*
 * Handles a gift free spins message according to the current slot's spin state. Simple spins only
 * switch the slot to free spin mode and the gift background. Free spins and auto spins show a gift
 * popup between PopupIsOpened and PopupIsClosed messages. Handle takes one reference on the
 * message's awaiter, and each path releases it once.
 */
using System;
using System.Threading;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using Evtero;
using Evtero.Events;
using Evtero.Scene;
using Plugin.Common;
using Plugin.Common.Slot;
using Plugin.Common.Slot.Events;
using Plugin.Common.Slot.Events.SlotEvents;
using ReelsEngine;
using ReelsEngine.BaseGame;
using static ReelsEngine.EventArgs.FreeSpins;
using Slots.Common;

namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
    public class GiftSpinListener : AbstractFreeSpinListenerListener, IListener<IsGiftFreeSpins>
    {
        public GiftSpinListener(ScreenFactory screenFactory, IViewContext screen, 
            GraphicsSlotGame<BaseReelsGame> currentSlot, IComponentManager componentManager,
            CancellationToken cancellationToken)
            : base(componentManager, screenFactory, screen, currentSlot, cancellationToken)
        {
            _screenFactory = screenFactory;
            _screen = screen;
        }

        public ResponseWrapper ResponseWrapper
        {
            get { return _currentSlot.ResponseWrapper; }
        }

        public async void Handle(IsGiftFreeSpins message)
        {
            Awaiter awaiter = message.Awaiter;
            awaiter.AddRef();
            // No popup is shown outside free spins and auto spins; only SimpleSpins also prepares
            // the gift spin, and other states just release the reference.
            if (ResponseWrapper.CurrentSpinsState != SpinsState.FreeSpins
                && ResponseWrapper.CurrentSpinsState != SpinsState.AutoSpins)
            {
                if (ResponseWrapper.CurrentSpinsState == SpinsState.SimpleSpins)
                {
                    PrepareGiftFreeSpin();
                }
                awaiter.Release();
                await awaiter;
            }
            else
            {
                SlotEventModel.Aggregator.SendMessage<PopupIsOpened>();
                // Here the state is FreeSpins or AutoSpins, so the gift logic below runs only for
                // AutoSpins.
                if (ResponseWrapper.CurrentSpinsState == SpinsState.FreeSpins)
                {
                    await DoStartFreeSpinLogic(awaiter);
                }
                else
                {
                    await DoStartGiftSpinLogic(awaiter);
                }
                SlotEventModel.Aggregator.SendMessage<PopupIsClosed>();
            }
        }

        private async System.Threading.Tasks.Task DoStartGiftSpinLogic(Awaiter awaiter)
        {
            // Not awaited: the async void method runs synchronously up to its first await, so its
            // own AddRef happens before the Release below.
            GiftsFreeSpinsGained(awaiter,
                new GiftsFreeSpinsEventArgs(ResponseWrapper.CountFreeSpinsStarted, true));
            awaiter.Release();
            await awaiter;
            PrepareGiftFreeSpin();

            _currentSlot.GiftSpinStarted();
            SlotEventModel.Aggregator.SendMessage<StartGiftAfterOrdinary>();
        }

        private async System.Threading.Tasks.Task DoStartFreeSpinLogic(Awaiter awaiter)
        {
            // Set before the popup, so a later Handle call sees GiftInFreeGame, which matches
            // neither branch condition nor SimpleSpins, and only releases its reference.
            ResponseWrapper.CurrentSpinsState = SpinsState.GiftInFreeGame;
            GiftsFreeSpinsGained(awaiter,
                new GiftsFreeSpinsEventArgs(ResponseWrapper.CountFreeSpinsStarted, false));
            awaiter.Release();
            await awaiter;
            FreeSpinsBg.StateMachine.PostEvent(new ParamEvent<FastString>("show"));
        }

        private void PrepareGiftFreeSpin()
        {
            _currentSlot.SetFreeSpinMode = true;
            // Needs more than three children and at least one active state; when the first active
            // state is already gift_sound nothing is hidden or posted, so repeated calls do not
            // restart it.
            if (FreeSpinsBg.StateMachine.Children.Count > 3
                && FreeSpinsBg.StateMachine.ActiveStates.Count > 0
                && FreeSpinsBg.StateMachine.ActiveStates[0].Id != "gift_sound")
            {
                HideFreeSpinsBg();
                FreeSpinsBg.StateMachine.PostEvent(new ParamEvent<FastString>("gift_sound"));
            }
        }

        private async void GiftsFreeSpinsGained(Awaiter awaiter, GiftsFreeSpinsEventArgs eventArgs)
        {
            try
            {
                // This reference is held for the popup's lifetime, and the finally block returns
                // it whether the popup closes, is cancelled or throws.
                awaiter.AddRef();
                var popup = await _screenFactory.GiftFreeSpinsPopup();
                _popup = popup;
                if (PopupConfig.NeedCenterOverSlot)
                {
                    // Moves the popup right by half the contest panel width, e.g. a 300-wide panel
                    // shifts it by 150.
                    popup.SceneObject.Model.Position +=
                        new Vector2D(_currentSlot.ContestPanelWidth*0.5f, 0f);
                }
                popup.Init(eventArgs.CountFreeSpins, eventArgs.IsPlayedNowGiftsFreeSpins);
                await _screen.ShowModal(popup, fade: 0.35f);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                RemovePopup(true);
                awaiter.Release();
            }
        }
    }
}
