/*
 * Builder for subtype 84 that keeps every listener step of GameStateMachineSlotListenersBuilder
 * and only adjusts the start, end and paytable configs in its constructor.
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
    using global::Evtero;


    class Slot84ListenersBuilder : GameStateMachineSlotListenersBuilder
    {
        public Slot84ListenersBuilder(ApplicationEventsAggregator applicationEventsAggregator, TopPanelControllerBase topPanelController, ScreenFactory screenFactory, CancellationToken cancellationToken, IViewContext screen, IComponentManager componentManager, GraphicsSlotGame<BaseReelsGame> currentSlot, int gameSubTypeId, string name, Action raiseToTop) 
            : base(applicationEventsAggregator, topPanelController, screenFactory, cancellationToken, screen, componentManager, currentSlot, gameSubTypeId, name, raiseToTop)
        {
            // These are the same values as in Slot82: no centering over the slot, vertical
            // centering on, and a fade of 0.8. The provider creates this builder without an
            // initializer, so nothing overwrites them.
            this.EndOfFreeSpinConfig.NeedCenterOverSlot = false;
            this.EndOfFreeSpinConfig.NeedCenterVertical = true;
            this.EndOfFreeSpinConfig.Fade = 0.8f;
            this.StartOfFreeSpinConfig.NeedCenterOverSlot = false;
            this.StartOfFreeSpinConfig.NeedCenterVertical = true;
            this.StartOfFreeSpinConfig.Fade = 0.8f;
            // The paytable gets the same settings as both free-spin popups.
            this.PaytableConfig.NeedCenterOverSlot = false;
            this.PaytableConfig.NeedCenterVertical = true;
            this.PaytableConfig.Fade = 0.8f;
        }
    }
}
