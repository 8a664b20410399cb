namespace Slots.Common.Events
{
    public class ConnectionTypeChangedEvent
    {
    }
}
