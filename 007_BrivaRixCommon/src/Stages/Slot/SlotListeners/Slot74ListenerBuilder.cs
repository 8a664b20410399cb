/*
 * Builder for subtype 74 that supplies its own set of popup listeners and its own re-spin
 * listeners. BuildPopupListeners does not call the base, so the base's popup listeners are not
 * added by that step. Both re-spin steps route their listener through one shared configuration
 * routine before registering it.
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

    public class Slot74ListenerBuilder:CommonSlotListenersBuilder
    {
        public Slot74ListenerBuilder(ApplicationEventsAggregator applicationEventsAggregator, TopPanelControllerBase topPanelController, ScreenFactory screenFactory, CancellationToken cancellationToken, IViewContext screen, IComponentManager componentManager, GraphicsSlotGame<BaseReelsGame> currentSlot, int gameSubTypeId, string name, Action raiseToTop) 
            : base(applicationEventsAggregator, topPanelController, screenFactory, cancellationToken, screen, componentManager, currentSlot, gameSubTypeId, name, raiseToTop)
        {
        }

        public override void BuildPopupListeners()
        {
            this._listeners.Add(new GenericPopupListener(this._screenFactory, this._cancellationToken, this._screen, this._componentManager));

            var extraListener =
                new CustomExtraWinListener(this._componentManager, this._screenFactory, this._screen, this._cancellationToken, this._currentSlot);
            // The extra-win and gift-spin popups are centered over the slot, while the gift
            // free-spin listener keeps its default config.
            extraListener.PopupConfig.NeedCenterOverSlot = true;
            this._listeners.Add(extraListener);

            this._listeners.Add(new GiftFreeSpinListener(
                this._screenFactory,
                this._screen,
                this._currentSlot,
                this._componentManager,
                this._cancellationToken));

            var giftSpin = new GiftSpinListener(
                this._screenFactory,
                this._screen,
                this._currentSlot,
                this._componentManager,
                this._cancellationToken);
            giftSpin.PopupConfig.NeedCenterOverSlot = true;
            this._listeners.Add(giftSpin);
        }

        public override void BuildStartReSpinListener()
        {
            // Start and last re-spin listeners are created with the same arguments as free-spin
            // listeners and are configured before being added, so their settings are in place when
            // they are registered.
            var listener = new StartOfReSpinListener(this._screenFactory, this._cancellationToken, this._screen, this.RaiseToTop, this._currentSlot, this._componentManager);
            this.ConfigurateReSpinListener(listener);
            this._listeners.Add(listener);
        }

        public override void BuildEndReSpinListener()
        {
            var listener = new LastReSpinListener(this._screenFactory, this._cancellationToken, this._screen, this.RaiseToTop, this._currentSlot, this._componentManager);
            this.ConfigurateReSpinListener(listener);
            this._listeners.Add(listener);
        }

        /// <summary>
        /// Sets the fade to 0 and turns on both centering flags. This differs from the free-spin
        /// configs the provider gives subtype 74, which turn centering over the slot off. Both
        /// listener types must convert to AbstractFreeSpinListenerListener to be passed here.
        /// </summary>
        private void ConfigurateReSpinListener(AbstractFreeSpinListenerListener listener)
        {
            listener.PopupConfig.Fade = 0;
            listener.PopupConfig.NeedCenterOverSlot = true;
            listener.PopupConfig.NeedCenterVertical = true;
        }
    }
}
