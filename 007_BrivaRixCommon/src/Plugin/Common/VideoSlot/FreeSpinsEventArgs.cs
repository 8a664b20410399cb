using System;
using Slots.Common.Plugin.Model;

namespace Plugin.Common.VideoSlot
{
    /// <summary>
    /// The popup that ends the free spins closed: whether the player chose to share, and what the
    /// server said about asking for a rating.
    /// </summary>
    public class FreeSpinsEventArgs : EventArgs
    {
        public bool Share { get; set; }

        public RateStatus RateStatus { get; set; }
    }
}
