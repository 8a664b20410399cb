using System.Collections.Generic;

namespace Slots.Common.Plugin.Model
{
    /// <summary>
    /// GameService.startGame: the balance, the bets the machine takes and the one to start with, the
    /// symbols the reels start on ([row][reel]; viewReels [reel][row] with the row after them), a
    /// bonus game left unfinished and a series of free spins or re-spins held, as a spin tells it.
    /// </summary>
    public class StartGameResult
    {
        public long balance { get; set; }
        public long[] bets { get; set; }
        public long bet { get; set; }
        public List<List<int>> reels { get; set; }
        public List<List<int>> viewReels { get; set; }
        public BonusGameInfo bonus { get; set; }
        public SpinResult series { get; set; }
    }
}
