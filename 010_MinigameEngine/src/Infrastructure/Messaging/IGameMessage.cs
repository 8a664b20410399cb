/*
 * Game-level message that wraps a round message and selection arguments, together with share and
 * ended flags.
 */
namespace MinigameEngine.Infrastructure.Messaging
{
    public interface IGameMessage
    {
        bool IsShare { get; set; }
        SelectionEventArgs SelectionArgs { get; }
        IRoundMessage RoundMessage { get; set; }
        bool IsEnded { get; set; }
    }
}
