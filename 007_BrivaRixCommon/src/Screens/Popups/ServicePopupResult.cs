namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Represents the result of Service popup
    /// </summary>
    public enum ServicePopupResult
    {
        /// <summary>
        /// A popup has been closed without any conditions.
        /// </summary>
        Close,
        
        /// <summary>
        /// Resets the application service.
        /// </summary>
        ResetApp
    }
}
