/*
 * Contract for persisting a MiniGameConfiguration object through one Write call.
 */
namespace MinigameEngine.Infrastructure.Configuration
{
    public interface IMiniGameConfigurationWriter
    {
        void Write(MiniGameConfiguration configuration);
    }
}
