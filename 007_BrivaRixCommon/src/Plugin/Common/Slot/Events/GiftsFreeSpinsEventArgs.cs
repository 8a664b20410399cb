using System;

namespace Plugin.Common.Slot.Events
{
    /// <summary>
    /// Gift free spins the player got: how many, and whether they are played now.
    /// </summary>
    public class GiftsFreeSpinsEventArgs : EventArgs
    {
        public GiftsFreeSpinsEventArgs(long countFreeSpins, bool isPlayedNowGiftsFreeSpins)
        {
            CountFreeSpins = countFreeSpins;
            IsPlayedNowGiftsFreeSpins = isPlayedNowGiftsFreeSpins;
        }

        public long CountFreeSpins { get; private set; }

        public bool IsPlayedNowGiftsFreeSpins { get; private set; }
    }
}
