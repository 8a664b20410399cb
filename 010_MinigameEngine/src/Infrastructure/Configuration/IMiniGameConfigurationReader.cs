/*
 * Contract for obtaining a MiniGameConfiguration through one parameterless Read call.
 */
namespace MinigameEngine.Infrastructure.Configuration
{
    public interface IMiniGameConfigurationReader
    {
        MiniGameConfiguration Read();
    }
}
