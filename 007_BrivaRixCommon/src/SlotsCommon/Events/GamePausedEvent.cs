namespace Slots.Common.Events
{
    public class GamePausedEvent
    {
    }
}
