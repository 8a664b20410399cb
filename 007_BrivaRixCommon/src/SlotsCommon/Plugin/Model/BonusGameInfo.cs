namespace Slots.Common.Plugin.Model
{
    /// <summary>
    /// A bonus game the player won on a machine and has not finished: which one, on what bet, the
    /// round it stands at and its win so far.
    /// </summary>
    public class BonusGameInfo
    {
        public int miniGameId { get; set; }
        public long bet { get; set; }
        public int round { get; set; }
        public long totalWin { get; set; }
    }
}
