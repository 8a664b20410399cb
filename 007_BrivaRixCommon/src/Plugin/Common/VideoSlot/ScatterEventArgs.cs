using System;

namespace Plugin.Common.VideoSlot
{
    /// <summary>
    /// The popup that ends a scatter game closed: its win, on which machine and icon, and whether the
    /// player chose to share it.
    /// </summary>
    public class ScatterEventArgs : EventArgs
    {
        public long WinAmount { get; set; }

        public int GameId { get; set; }

        public int IconId { get; set; }

        public bool Share { get; set; }
    }
}
