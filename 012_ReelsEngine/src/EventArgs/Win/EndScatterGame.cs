namespace ReelsEngine.EventArgs.Win
{
    /// <summary>
    /// The scatter game ended with its total win, on the scatter icon it was played for; the slot
    /// waits on the awaiter while the win is shown.
    /// </summary>
    public class EndScatterGame
    {
        public EndScatterGame(Awaiter awaiter, long totalWin, int iconId)
        {
            Awaiter = awaiter;
            TotalWin = totalWin;
            IconId = iconId;
        }

        public Awaiter Awaiter { get; private set; }

        public long TotalWin { get; private set; }

        public int IconId { get; private set; }
    }
}
