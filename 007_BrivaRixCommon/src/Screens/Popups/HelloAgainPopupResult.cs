namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Represents the result of Hello Again popup
    /// </summary>
    public enum HelloAgainPopupResult
    {
        /// <summary>
        /// A popup has been closed without any conditions.
        /// </summary>
        Close,
        /// <summary>
        /// User accepts his or her account relogin.
        /// </summary>
        ConnectToFacebook
    }
}
