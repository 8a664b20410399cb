/*
 * Builder for subtype 57, based on GameStateMachineSlotListenersBuilder, that replaces only the
 * end-of-free-spin step with an EndOfFreeSpinListener whose close event is turned off.
 */
using System;
using System.Threading;
using BrivaRix.Common.Stages.Panels;

namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
    using ReelsEngine;
    using ReelsEngine.BaseGame;

    using Screens;

    using global::Plugin.Common.Slot;
    using global::BrivaRix.Common.Screens.Popups;
    using global::Evtero;


    class Slot57ListenersBuilder : GameStateMachineSlotListenersBuilder
    {
        public Slot57ListenersBuilder(ApplicationEventsAggregator applicationEventsAggregator, TopPanelControllerBase topPanelController, ScreenFactory screenFactory, CancellationToken cancellationToken, IViewContext screen, IComponentManager componentManager, GraphicsSlotGame<BaseReelsGame> currentSlot, int gameSubTypeId, string name, Action raiseToTop) 
            : base(applicationEventsAggregator, topPanelController, screenFactory, cancellationToken, screen, componentManager, currentSlot, gameSubTypeId, name, raiseToTop)
        {
        }

        public override void EndOfFreeSpinListerner()
        {
            // NeedSendCloseEvent is switched off on the listener's existing config object, leaving
            // its fade and centering as they were; a fresh PopupSlotConfig starts with this flag
            // set to true.
            var listener = new EndOfFreeSpinListener(
                this._screenFactory, this._cancellationToken, this._screen, this.RaiseToTop, this._currentSlot, this._componentManager) { PopupConfig = { NeedSendCloseEvent = false } };
            this._listeners.Add(listener);
        }
    }
}
