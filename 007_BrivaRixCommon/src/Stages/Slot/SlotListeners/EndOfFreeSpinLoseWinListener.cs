/*
 * Reuses the whole end-of-free-spins flow and changes only the popup scene. A nonzero total win
 * loads a win object and zero loads a lose object, both from the shared freespins folder.
 */
using System;
using Plugin.Common.Slot;
using Plugin.Common.Slot.Events;
using BrivaRix.Common.Managers.SocialSharing;
using BrivaRix.Common.Screens.Popups;
using ReelsEngine;
using ReelsEngine.BaseGame;
using static ReelsEngine.EventArgs.FreeSpins;
using ReelsEngine.EventArgs.Win;
using Slots.Common;
using Evtero;
using BrivaRix.Common.Screens;
using System.Threading;

namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
    internal class EndOfFreeSpinLoseWinListener : EndOfFreeSpinListener
    {
        public EndOfFreeSpinLoseWinListener(ScreenFactory screenFactory, CancellationToken cancellationToken, IViewContext screen, System.Action onShow, GraphicsSlotGame<BaseReelsGame> currentSlot, IComponentManager componentManager)
            : base(screenFactory, cancellationToken, screen, onShow, currentSlot, componentManager)
        {
        }

        protected override string GetSceneName(End message)
        {
            // Any nonzero WinAmount selects the win object; only exactly zero selects the lose
            // object.
            if (message.WinAmount != 0)
            {
                return string.Format("slot/popups/freespins/win.object");
            }
            return "slot/popups/freespins/lose.object";
        }
    }
}
