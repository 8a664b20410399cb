/*
 * Listener builder for game subtype 54 that changes only the end-of-free-spin step, adding a
 * custom win/lose end popup centered over the slot with a fade of 0.6 instead of the 0.35 default.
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

    public class Slot54ListenersBuilder:CommonSlotListenersBuilder
    {
         public Slot54ListenersBuilder(ApplicationEventsAggregator applicationEventsAggregator, TopPanelControllerBase topPanelController, ScreenFactory screenFactory, CancellationToken cancellationToken, IViewContext screen, IComponentManager componentManager, GraphicsSlotGame<BaseReelsGame> currentSlot, int gameSubTypeId, string name, Action raiseToTop) 
             : base(applicationEventsAggregator, topPanelController, screenFactory, cancellationToken, screen, componentManager, currentSlot, gameSubTypeId, name, raiseToTop)
        {
        }

        public override void EndOfFreeSpinListerner()
        {
            // The nested initializer edits this listener's own PopupConfig in place; the builder's
            // EndOfFreeSpinConfig, which the provider fills for subtype 54, is not given to this
            // listener.
            var listener = new CustomEndOfFreeSpinWinLoseListener(
                this._screenFactory, this._cancellationToken, this._screen, this.RaiseToTop, this._currentSlot, this._componentManager) { PopupConfig = { NeedCenterOverSlot = true, Fade = 0.6f } };
            this._listeners.Add(listener);
        }
    }
}
