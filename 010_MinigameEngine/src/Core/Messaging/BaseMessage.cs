/*
 * Plain settable holder for the fields common to all messages: name, result and the restore flag.
 */
using MinigameEngine.Infrastructure.Messaging;

namespace MinigameEngine.Core.Messaging
{
    public class BaseMessage : IMessageCore
    {
        public bool IsRestore { get; set; }
        public MessageResult Result { get; set; }
        public string Name { get; set; }
    }
}
