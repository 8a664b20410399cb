namespace Slots.Common.Events
{
    public class GameResumedEvent
    {
    }
}
