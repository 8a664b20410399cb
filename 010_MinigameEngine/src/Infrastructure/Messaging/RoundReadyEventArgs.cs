/*
 * Event data that pairs a round index with its round message.
 */
using System;
using MinigameEngine.Infrastructure.Messaging;

namespace MinigameEngine.Infrastructure.Messaging
{
    public class RoundReadyEventArgs : EventArgs
    {
        public RoundReadyEventArgs(int index, IRoundMessage message)
        {
            // Both values are set only here, because their setters are private.
            RoundIndex = index;
            RoundContext = message;
        }

        public int RoundIndex { get; private set; }
        public IRoundMessage RoundContext { get; private set; }
    }
}
