namespace BrivaRix.Common.Screens.Popups.Contests
{
    /// <summary>
    /// Represents the result of contest finished popup
    /// </summary>
    public enum ContestFinishedPopupResult
    {
        /// <summary>
        /// BackToGame is the default value 0.
        /// </summary>
        BackToGame,
        PlayNewContest
    }
}
