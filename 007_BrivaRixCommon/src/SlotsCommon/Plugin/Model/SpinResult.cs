using System.Collections.Generic;

namespace Slots.Common.Plugin.Model
{
    /// <summary>
    /// GameService.spin: where the reels stopped ([reel][row], with the row after the ones that
    /// show), the lines won (line 0 the scatter's pay), the bet taken (none in free spins and
    /// re-spins) and the balance and experience after it, an outstanding win's kind (BigWin,
    /// MegaWin, FivekWin: a line of five, or the machine's N, of a kind in a row), the rewards of a
    /// level reached, whether to ask the player to rate the app, whether a bonus game was won, whether a scatter
    /// came (FREE_SPINS: free spins won; PAYING: its pay), and the free spins left of all given
    /// and what they won, those of a gift and the re-spins left.
    /// </summary>
    public class SpinResult
    {
        public List<List<int>> viewReels { get; set; }
        public List<WinLine> winLines { get; set; }
        public long winAmount { get; set; }
        public long bet { get; set; }
        public long balance { get; set; }
        public long experience { get; set; }
        /// <summary>The player's experience multiplier, by which the bet counted as experience: 2 while double XP runs.</summary>
        public double experienceMultiplier { get; set; }
        public int level { get; set; }
        public string winType { get; set; }
        public LevelRewards levelRewards { get; set; }
        public RateStatus rateStatus { get; set; }
        public bool isBonus { get; set; }
        public int miniGameId { get; set; }
        public bool isScatter { get; set; }
        public string scatterType { get; set; }
        public int currentFreeSpins { get; set; }
        public int totalFreeSpins { get; set; }
        public long freeSpinsAmount { get; set; }
        public long giftFreeSpins { get; set; }
        public bool isNextSpinWillBeGift { get; set; }
        public FreeSpinsInfo freeSpins { get; set; }
        public int reSpinCount { get; set; }
    }
}
