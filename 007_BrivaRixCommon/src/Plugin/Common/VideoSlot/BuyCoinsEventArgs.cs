using System;

namespace Plugin.Common.VideoSlot
{
    /// <summary>
    /// The slot can't pay its bet. With FixBetEvent set the player may instead play on at a bet the
    /// balance covers (the slot lowers it when the handler is called).
    /// </summary>
    public class BuyCoinsEventArgs : EventArgs
    {
        public EventHandler FixBetEvent { get; set; }
    }
}
