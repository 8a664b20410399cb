/*
 * Builder for subtype 75 that differs from the common builder only in the gift-spin step,
 * registering a GiftSpinListener with centering over the slot turned off.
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


    class Slot75ListenersBuilder : CommonSlotListenersBuilder
    {
        public Slot75ListenersBuilder(ApplicationEventsAggregator applicationEventsAggregator, TopPanelControllerBase topPanelController, ScreenFactory screenFactory, CancellationToken cancellationToken, IViewContext screen, IComponentManager componentManager, GraphicsSlotGame<BaseReelsGame> currentSlot, int gameSubTypeId, string name, Action raiseToTop) 
            : base(applicationEventsAggregator, topPanelController, screenFactory, cancellationToken, screen, componentManager, currentSlot, gameSubTypeId, name, raiseToTop)
        {
        }

        protected override void BuildGiftSpinListener()
        {
            // Arguments come in the order screen factory, screen, slot, component manager, token,
            // which differs from the free-spin listener constructors.
            var listener = new GiftSpinListener(
                this._screenFactory,
                this._screen,
                this._currentSlot,
                this._componentManager,
                this._cancellationToken);
            // Set explicitly rather than left to the listener's default; Slot74 builds the same
            // listener with this flag on.
            listener.PopupConfig.NeedCenterOverSlot = false;
            this._listeners.Add(listener);
        }

    }
}
