namespace MinigameEngine.Infrastructure.Messaging
{
    /// <summary>
    /// Outcome or trigger kinds attached to a message.
    /// </summary>
    public enum MessageResult
    {
        StartAnimation,
        /// <summary>
        /// The member name is spelled "Aniamtion"; code that refers to it by name must use that
        /// spelling.
        /// </summary>
        FinishAniamtion,
        Any,
        None,
        Win,
        Lose,
        BigWin,
        Start,
        Finish,
        Restore,
        InitRound,
        Custom,
        Add,
        Remove




    }
}
