using System;

namespace Plugin.Common.Minigame
{
    /// <summary>
    /// The player asks to share a bonus game's win.
    /// </summary>
    public class BonusGameShareEventArgs : EventArgs
    {
        public BonusGameShareEventArgs(long winAmount, int gameId)
        {
            WinAmount = winAmount;
            GameId = gameId;
        }

        public long WinAmount { get; private set; }

        public int GameId { get; private set; }
    }
}
