/*
 * Handles OutOfCoinsPopup events with one of two flows. With no bet action it shows the
 * running-out-of-coins popup; otherwise it shows the insufficient-funds popup. Each flow covers
 * the screen with a global overlay and holds a reference on the event's awaiter. It then raises an
 * application event and stops if the response reports a displayed personal offer; otherwise it
 * shows the matching popup modally. The awaiter is released and the overlay disposed before the
 * popup's result is acted on, so buying coins or running the bet action happens outside both.
 * Cancellation anywhere in a flow ends it with no further action.
 */
using System;
using System.Threading;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Stages.Panels;
using JetBrains.Annotations;
using Evtero;
using Plugin.Common.Slot;
using Plugin.Common.Slot.Events.ExtraWinEvents;
using Plugin.Common.Slot.Events.SlotEvents;
using Slots.Common;
using Plugin.Common.Slot.Events;
using Slots.Common.Exceptions;
using Slots.Common.Helpers;
using Slots.Common.Payments;

namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
    [UsedImplicitly]
    internal class OutOfCoinsSlotListener : AbstractFreeSpinListenerListener, IListener<OutOfCoinsPopup>
    {
        /// <summary>
        /// Raises RunOutOfMoney or RunOutOfCoins, and the returned flags decide whether any popup
        /// is shown.
        /// </summary>
        private readonly ApplicationEventsAggregator _applicationEventsAggregator;
        /// <summary>
        /// Used only to start a coin purchase tagged with the OutOfCoinsPopup transaction source.
        /// </summary>
        private readonly TopPanelControllerBase _topPanelController;

        public OutOfCoinsSlotListener(
            ApplicationEventsAggregator applicationEventsAggregator,
            TopPanelControllerBase topPanelController,
            IComponentManager componentManager,
            ScreenFactory screenFactory,
            IViewContext screen,
            GraphicsSlotGame<ReelsEngine.BaseGame.BaseReelsGame> currentSlot,
            CancellationToken cancellationToken) : base(componentManager, screenFactory, screen, currentSlot, cancellationToken)
        {
            _applicationEventsAggregator = applicationEventsAggregator;
            _topPanelController = topPanelController;
        }

        /// <summary>
        /// Both flows are async void, so Handle returns before any popup appears; the awaiter
        /// reference taken inside each flow covers the wait.
        /// </summary>
        public void Handle(OutOfCoinsPopup message)
        {
            if (message.Action == null)
            {
                ShowRunningOutOfCoinsPopup(message.Awaiter );
            }
            else
            {
                ShowInsufficientFundsPopup(message.Awaiter, message.Action);
            }
        }

        protected async void ShowRunningOutOfCoinsPopup(ReelsEngine.Awaiter awaiter)
        {
            try
            {
                OutOfCoinsPopupResult result;
                // The using disposes the overlay whenever the block exits, including the early
                // return on a personal offer and any exception.
                using (Static.OverlayManager.ShowGlobalOverlay(""))
                {
                    // Taken inside the overlay block, so the inner finally releases it before the
                    // overlay is disposed.
                    awaiter.AddRef();
                    try
                    {
                        var response = await _applicationEventsAggregator.RaiseEvent(ApplicationEventType.RunOutOfMoney);
                        // On a displayed personal offer, return skips both the popup and the
                        // result handling; the finally and the using still run.
                        if (response.HasFlag(EventResultFlags.PerosonalOfferDisplayed))
                        {
                            return;
                        }

                        var popup = await _screenFactory.OutOfCoinsPopup();
                        // A default token is passed, so this modal is not tied to the listener's
                        // cancellation token.
                        result = await _screen.ShowModal(popup, default(CancellationToken), 0.35f);
                    }
                    finally
                    {
                        awaiter.Release();
                    }
                }
                // Any result other than BuyCoins ends the flow with nothing further.
                if (result == OutOfCoinsPopupResult.BuyCoins)
                {
                    _topPanelController.BuyCoins(TransactionSource.OutOfCoinsPopup);
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected async void ShowInsufficientFundsPopup(ReelsEngine.Awaiter awaiter, Action betAction)
        {
            try
            {
                InsufficientFundsPopupResult result;
                using (Static.OverlayManager.ShowGlobalOverlay(""))
                {
                    awaiter.AddRef();
                    try
                    {
                        // Raises RunOutOfCoins, whereas the running-out flow raises RunOutOfMoney.
                        var response = await _applicationEventsAggregator.RaiseEvent(ApplicationEventType.RunOutOfCoins);
                        if (response.HasFlag(EventResultFlags.PerosonalOfferDisplayed))
                        {
                            return;
                        }
                        var popup = await _screenFactory.InsufficientFundsPopup();
                        result = await _screen.ShowModal(popup, default(CancellationToken), 0.35f);
                    }
                    finally
                    {
                        awaiter.Release();
                    }
                }
                // Runs after the overlay is gone and the awaiter is released.
                switch (result)
                {
                    case InsufficientFundsPopupResult.BuyCoins:
                        _topPanelController.BuyCoins(TransactionSource.OutOfCoinsPopup);
                        break;
                    case InsufficientFundsPopupResult.Play:
                        // Invokes the bet action that came with the event. Result values other
                        // than BuyCoins and Play fall through with no action.
                        betAction();
                        break;
                }
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
