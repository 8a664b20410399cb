using System;
using System.Threading.Tasks;

namespace Slots.Common
{
    public interface IEventPublisher
    {
        void SendMessage<T>(T message);

        void SendMessage<T>() where T : new();

        /// <summary>
        /// Hands the delivery to marshal, such as a dispatch to the game thread.
        /// </summary>
        void SendMessage<T>(T message, Func<Action, Task> marshal);
    }
}
