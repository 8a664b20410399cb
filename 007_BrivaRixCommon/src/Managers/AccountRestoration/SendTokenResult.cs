namespace BrivaRix.Common.Managers.AccountRestoration
{
    /// <summary>
    /// Represents send token to email result
    /// </summary>
    public enum SendTokenResult
    {
        /// <summary>
        /// Result of sending a restore token by email; InvalidEmail is the default value 0.
        /// </summary>
        InvalidEmail,
        Success
    }
}
