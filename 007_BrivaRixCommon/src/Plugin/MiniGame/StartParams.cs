namespace Plugin.MiniGame
{
    /// <summary>
    /// What a bonus game starts from: the mini-game the spin won, the bet it was won on, and whether
    /// it is one left unfinished (restored) rather than just won.
    /// </summary>
    public class StartParams
    {
        public int MiniGameId { get; set; }

        public long Bet { get; set; }

        public bool IsRestored { get; set; }
    }
}
