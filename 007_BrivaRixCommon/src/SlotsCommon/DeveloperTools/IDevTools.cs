namespace Slots.Common.DeveloperTools
{
    /// <summary>
    /// Developer test tools; each game adds its own (IGameDevTools).
    /// </summary>
    public interface IDevTools
    {
        /// <summary>
        /// Whether the build lets the developer calls and the developer-mode features run.
        /// </summary>
        bool IsDevMode { get; }
    }
}
