/*
 * Builder for subtype 59 that tunes its three popup configs in the constructor, appends an
 * NKindeInRowListener to the popup listeners, and registers a win/lose end-of-free-spin listener.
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


    class Slot59ListenerBuilder : GameStateMachineSlotListenersBuilder
    {
        public Slot59ListenerBuilder(ApplicationEventsAggregator applicationEventsAggregator, TopPanelControllerBase topPanelController, ScreenFactory screenFactory, CancellationToken cancellationToken, IViewContext screen, IComponentManager componentManager, GraphicsSlotGame<BaseReelsGame> currentSlot, int gameSubTypeId, string name, Action raiseToTop) 
            : base(applicationEventsAggregator, topPanelController, screenFactory, cancellationToken, screen, componentManager, currentSlot, gameSubTypeId, name, raiseToTop)
        {
            // The provider returns this builder without an object initializer, so these
            // constructor values are the ones that remain. Free-spin popups are not centered over
            // the slot, vertical centering follows DeviceScreen.IsIPad, and every fade is 0.8.
            this.EndOfFreeSpinConfig.NeedCenterOverSlot = false;
            this.EndOfFreeSpinConfig.NeedCenterVertical = BrivaRix.Common.Static.Game.DeviceScreen.IsIPad;
            this.EndOfFreeSpinConfig.Fade = 0.8f;
            this.StartOfFreeSpinConfig.NeedCenterOverSlot = false;
            this.StartOfFreeSpinConfig.NeedCenterVertical = BrivaRix.Common.Static.Game.DeviceScreen.IsIPad;
            this.StartOfFreeSpinConfig.Fade = 0.8f;
            this.PaytableConfig.NeedCenterVertical = BrivaRix.Common.Static.Game.DeviceScreen.IsIPad;
            this.PaytableConfig.Fade = 0.8f;
        }

        public override void BuildPopupListeners()
        {
            // The base popup listeners are added first, so the extra listener comes after them in
            // the list.
            base.BuildPopupListeners();
            this._listeners.Add(new NKindeInRowListener(this._componentManager, this._screenFactory, this._screen, this.RaiseToTop, this._currentSlot, this._cancellationToken));
        }

        public override void EndOfFreeSpinListerner()
        {
            var listener = new EndOfFreeSpinLoseWinListener(
                this._screenFactory, this._cancellationToken, this._screen, this.RaiseToTop, this._currentSlot, this._componentManager);
            // Assigns the shared EndOfFreeSpinConfig object rather than a copy, so the
            // constructor's settings, and any later change to that config, reach this listener.
            listener.PopupConfig = this.EndOfFreeSpinConfig;
            this._listeners.Add(listener);
        }
    }
}
