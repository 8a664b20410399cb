namespace Slots.Common.Events
{
    public class MachinePurchasedEvent
    {
        public MachinePurchasedEvent(int gameSubTypeId)
        {
            GameSubTypeId = gameSubTypeId;
        }

        public int GameSubTypeId { get; private set; }
    }
}
