namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Represents the result of a popup invoked by the "Conntect to Social" button.
    /// </summary>
    public enum BeSocialPopupResult
    {
        /// <summary>
        /// Cancel is the default value 0.
        /// </summary>
        Cancel,

        ConnectToFacebook,

        Why
    }
}
