namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Represents the result of PayToReplayPopup
    /// </summary>
    public enum PayToReplayPopupResult
    {
        /// <summary>
        /// A popup has been closed without any conditions.
        /// </summary>
        Close,

        /// <summary>
        /// Closing and sharing
        /// </summary>
        CloseAndShare,

        /// <summary>
        /// The buy bonus game button has been pressed.
        /// </summary>
        BuyReplayBonusGame
    }
}
