using System;
using ReelsEngine;

namespace BrivaRix.Common.Stages.Slot
{
    /// <summary>
    /// The slot can't pay its bet: the host offers coins, or, when Action is set, to play on at a
    /// bet the balance covers (Action lowers it). The slot waits on the awaiter.
    /// </summary>
    public class OutOfCoinsPopup
    {
        public OutOfCoinsPopup(Awaiter awaiter, Action action)
        {
            Awaiter = awaiter;
            Action = action;
        }

        public Awaiter Awaiter { get; private set; }

        public Action Action { get; private set; }
    }
}
