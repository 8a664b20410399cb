/*
 * Message that moves play to the round at Index and wraps that round's message.
 */
using MinigameEngine.Infrastructure.Messaging;

namespace MinigameEngine.Core.Messaging
{
    public class NextRoundMessage : BaseMessage, INextRoundMessage
    {
        public NextRoundMessage(int index, IRoundMessage message)
        {
            PlayFinishAnimation = true;
            PlayStartAnimation = true;
            Index = index;
            RoundMessage = message;
            // The wrapped message is changed in place, so the caller's object is marked InitRound
            // too.
            RoundMessage.Result = MessageResult.InitRound;
            Result = MessageResult.None;
            IsRestore = false;
            // A pick count of 0 becomes 1, so the round allows at least one touch. Any other
            // value, negative ones included, is kept.
            if (message.Picks == 0)
                message.Picks = 1;
        }

        public int Index { get; set; }
        public IRoundMessage RoundMessage { get; set; }
        public bool PlayStartAnimation { get; set; }
        public bool PlayFinishAnimation { get; set; }
    }
}
