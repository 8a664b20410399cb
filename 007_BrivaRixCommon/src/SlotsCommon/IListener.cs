namespace Slots.Common
{
    /// <summary>
    /// A listener of one message type; an object added to the aggregator receives each message
    /// type it implements this for.
    /// </summary>
    public interface IListener<T>
    {
        void Handle(T message);
    }
}
