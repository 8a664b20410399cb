/*
 * Single IsShare flag that IRoundMessage inherits.
 */
namespace MinigameEngine.Infrastructure.Messaging
{
    public interface ISharingMessage
    {
        bool IsShare { get; set; }
    }
}
