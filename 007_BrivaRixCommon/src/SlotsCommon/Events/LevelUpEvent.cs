namespace Slots.Common.Events
{
    public class LevelUpEvent
    {
        public LevelUpEvent(int level)
        {
            Level = level;
        }

        public int Level { get; private set; }
    }
}
