using System;
using Plugin.MiniGame;

namespace Plugin.Common.VideoSlot
{
    /// <summary>
    /// A bonus game ended and may be bought again: its win and bet, the game to start again, and how
    /// to show its own end when the replay is not bought.
    /// </summary>
    public class PayToPlayBonusGameEventArgs : EventArgs
    {
        public double WinAmount { get; set; }

        public double InitialBet { get; set; }

        public int SubGameId { get; set; }

        public StartParams StartParams { get; set; }

        public Action ShowFinishPopup { get; set; }
    }
}
