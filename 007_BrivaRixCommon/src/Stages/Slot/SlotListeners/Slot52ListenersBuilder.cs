/*
 * Listener builder for game subtype 52 that swaps in custom free-spin start and end popups, each
 * centered over the slot, while the remaining steps come from the common builder.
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

    public class Slot52ListenersBuilder:CommonSlotListenersBuilder
    {
        public Slot52ListenersBuilder(ApplicationEventsAggregator applicationEventsAggregator, TopPanelControllerBase topPanelController, ScreenFactory screenFactory, CancellationToken cancellationToken, IViewContext screen, IComponentManager componentManager, GraphicsSlotGame<BaseReelsGame> currentSlot, int gameSubTypeId, string name, Action raiseToTop) 
            : base(applicationEventsAggregator, topPanelController, screenFactory, cancellationToken, screen, componentManager, currentSlot, gameSubTypeId, name, raiseToTop)
        {
           
        }

        public override void BuildStartFreeSpinListerner()
        {
            // The nested initializer sets NeedCenterOverSlot on the listener's existing
            // PopupConfig rather than replacing it, so the listener's other settings stay as
            // created; the builder's StartOfFreeSpinConfig is not passed to this listener.
            var listener = new CustomStartOfFreeSpinListener(
                this._screenFactory, this._cancellationToken, this._screen, this.RaiseToTop, this._currentSlot, this._componentManager) { PopupConfig = { NeedCenterOverSlot = true } };
            this._listeners.Add(listener);
        }

        public override void EndOfFreeSpinListerner()
        {
            // Same pattern as the start listener, using the custom end-of-free-spin popup centered
            // over the slot.
            var listener = new CustomEndOfFreeSpinListener(
                this._screenFactory, this._cancellationToken, this._screen, this.RaiseToTop, this._currentSlot, this._componentManager) { PopupConfig = { NeedCenterOverSlot = true } };
            this._listeners.Add(listener);
        }
    }
}
