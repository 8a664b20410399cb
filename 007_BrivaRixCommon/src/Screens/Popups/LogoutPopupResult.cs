namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Represents the result of confirmation popup
    /// </summary>
    public enum LogoutPopupResult
    {
        /// <summary>
        /// A popup has been closed without any conditions.
        /// </summary>
        Cancel,

        /// <summary>
        /// The positive answer has been choosen.
        /// </summary>
        Logout
    }
}
