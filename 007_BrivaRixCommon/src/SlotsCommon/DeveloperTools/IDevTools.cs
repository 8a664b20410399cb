namespace Slots.Common.DeveloperTools
{
    /// <summary>
    /// Developer test tools; each game adds its own (IGameDevTools).
    /// </summary>
    public interface IDevTools
    {
        bool IsDevMode { get; }
    }
}
