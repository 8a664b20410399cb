namespace Slots.Common
{
    public interface IEventAggregator : IEventPublisher
    {
        void AddListener(object listener);

        void RemoveListener(object listener);

        void Publish<T>(T message);
    }
}
