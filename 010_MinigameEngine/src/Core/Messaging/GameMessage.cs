/*
 * Property bag for a game-level message: the share flag, a selection, the round message and an
 * ended flag.
 */
using MinigameEngine.Infrastructure.Messaging;

namespace MinigameEngine.Core.Messaging
{
    public class GameMessage : IGameMessage
    {
        public bool IsShare { get; set; }

        public SelectionEventArgs SelectionArgs { get; set; }

        public IRoundMessage RoundMessage { get; set; }

        public bool IsEnded { get; set; }
    }
}
