namespace Slots.Common.Config
{
    /// <summary>
    /// Values the platform sets at start-up in place of the common defaults.
    /// </summary>
    public static class ConstantsAndOverrides
    {
        /// <summary>
        /// The folder downloaded content is stored in; null leaves the storage its own default.
        /// </summary>
        public static string ExternalContentFolder { get; set; }
    }
}
