namespace BrivaRix.Common.Screens.Popups.LevelUp
{
    /// <summary>
    /// Represents the result of level-up popup
    /// </summary>
    public enum LevelUpPopupResult
    {
        /// <summary>
        /// A popup has been closed without any conditions.
        /// </summary>
        Close,
        /// <summary>
        /// Closing and sharing
        /// </summary>
        CloseAndShare
    }
}
