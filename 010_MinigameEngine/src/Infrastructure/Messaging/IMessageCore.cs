/*
 * Base message fields: a name, a MessageResult, and a restore flag.
 */
namespace MinigameEngine.Infrastructure.Messaging
{
    public interface IMessageCore
    {
        bool IsRestore { get; set; }
        MessageResult Result { get; set; }
        string Name { get; set; }
    }
}
