namespace BrivaRix.Common.Managers.AccountRestoration
{
    /// <summary>
    /// Represents the account restore result
    /// </summary>
    public enum AccountRestoreResult
    {
        /// <summary>
        /// Outcomes of an account restore attempt; Success is the default value 0.
        /// </summary>
        Success,
        Invalid,
        Expired,
        SameDevice,
        WasUsed
    }
}
