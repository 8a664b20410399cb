/*
 * Message that names the next round by index and name and carries its round message and animation
 * flags.
 */
namespace MinigameEngine.Infrastructure.Messaging
{
    public interface INextRoundMessage: IMessageCore
    {
        int Index { get; set; }
        /// <summary>
        /// The new modifier hides IMessageCore.Name, so code typed as IMessageCore binds to the
        /// base member.
        /// </summary>
        new string Name { get; set; }
        IRoundMessage RoundMessage { get; set; }
        bool PlayStartAnimation { get; set; }
        bool PlayFinishAnimation { get; set; }

    }
}
