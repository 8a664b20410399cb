/*
 * Turns a TIn message into a round message and a game message into TOut.
 */
namespace MinigameEngine.Infrastructure.Messaging
{
    public interface IMessageConverter<in TIn, out TOut>
    {
        IRoundMessage GetRoundMessage(TIn message);
        TOut GetGameMessage(IGameMessage message);
    }
}
