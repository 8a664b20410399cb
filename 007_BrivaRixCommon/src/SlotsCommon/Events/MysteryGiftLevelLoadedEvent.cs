namespace Slots.Common.Events
{
    /// <summary>
    /// Sent when the server names the level at which the next mystery gift comes.
    /// </summary>
    public class MysteryGiftLevelLoadedEvent
    {
        public MysteryGiftLevelLoadedEvent(int level)
        {
            Level = level;
        }

        public int Level { get; private set; }
    }
}
