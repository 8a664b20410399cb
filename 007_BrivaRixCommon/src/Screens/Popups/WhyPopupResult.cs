namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Represents the result of popup invoked by the "Why" button.
    /// </summary>
    public enum WhyPopupResult
    {
        /// <summary>
        /// A popup has been closed by the BACK or CLOSE buttons.
        /// </summary>
        Close,

        /// <summary>
        /// The ConnectToSocial button was pressed.
        /// </summary>
        ConnectToSocial
    }
}
