namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Represents the result of a popup invokes by TriggerCountReached logic.
    /// </summary>
    public enum CallToRatePopupResult
    {
        /// <summary>
        /// Closes with the Remind Me Later.
        /// </summary>
        Later,

        /// <summary>
        /// Closes with the Rate Now.
        /// </summary>
        RateNow,

        /// <summary>
        /// Closes with the No.
        /// </summary>
        No
    }
}
