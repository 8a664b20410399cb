namespace Slots.Common.Events
{
    public class MachineDownloadShowIconEvent
    {
        public MachineDownloadShowIconEvent(params int[] gameIds)
        {
            GameIds = gameIds;
        }

        public int[] GameIds { get; private set; }
    }
}
