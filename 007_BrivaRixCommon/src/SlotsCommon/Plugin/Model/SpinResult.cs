using System.Collections.Generic;

namespace Slots.Common.Plugin.Model
{
    /// <summary>
    /// GameService.spin: where the reels stopped ([reel][row], with the row after the ones that
    /// show), the lines won, the bet taken and the balance and experience after it, an outstanding
    /// win's kind (BigWin, MegaWin), the rewards of a level reached and whether a bonus game was won.
    /// </summary>
    public class SpinResult
    {
        public List<List<int>> viewReels { get; set; }
        public List<WinLine> winLines { get; set; }
        public long winAmount { get; set; }
        public long bet { get; set; }
        public long balance { get; set; }
        public long experience { get; set; }
        public int level { get; set; }
        public string winType { get; set; }
        public LevelRewards levelRewards { get; set; }
        public bool isBonus { get; set; }
        public int miniGameId { get; set; }
    }
}
