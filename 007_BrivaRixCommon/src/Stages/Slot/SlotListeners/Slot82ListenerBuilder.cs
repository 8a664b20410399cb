/*
 * Builder for subtype 82 that sets vertical centering without centering over the slot, with a 0.8
 * fade, for the start, end and paytable popups. It also registers a win/lose end-of-free-spin
 * listener that shares EndOfFreeSpinConfig.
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

    using Evtero;


    class Slot82ListenerBuilder : GameStateMachineSlotListenersBuilder
    {
        public Slot82ListenerBuilder(ApplicationEventsAggregator applicationEventsAggregator, TopPanelControllerBase topPanelController, ScreenFactory screenFactory, CancellationToken cancellationToken, IViewContext screen, IComponentManager componentManager, GraphicsSlotGame<BaseReelsGame> currentSlot, int gameSubTypeId, string name, Action raiseToTop) 
            : base(applicationEventsAggregator, topPanelController, screenFactory, cancellationToken, screen, componentManager, currentSlot, gameSubTypeId, name, raiseToTop)
        {
            // The provider returns this builder without an initializer, so these values stay;
            // unlike Slot59, vertical centering is on for every device.
            this.EndOfFreeSpinConfig.NeedCenterOverSlot = false;
            this.EndOfFreeSpinConfig.NeedCenterVertical = true;
            this.EndOfFreeSpinConfig.Fade = 0.8f;
            this.StartOfFreeSpinConfig.NeedCenterOverSlot = false;
            this.StartOfFreeSpinConfig.NeedCenterVertical = true;
            this.StartOfFreeSpinConfig.Fade = 0.8f;
            this.PaytableConfig.NeedCenterOverSlot = false;
            this.PaytableConfig.NeedCenterVertical = true;
            this.PaytableConfig.Fade = 0.8f;
        }

        public override void EndOfFreeSpinListerner()
        {
            var listener = new EndOfFreeSpinLoseWinListener(
                this._screenFactory, this._cancellationToken, this._screen, this.RaiseToTop, this._currentSlot, this._componentManager);
            // Shares the config object rather than copying it, so the constructor's settings above
            // apply to this listener.
            listener.PopupConfig = this.EndOfFreeSpinConfig;
            this._listeners.Add(listener);
        }
    }
}
