namespace Slots.Common.Events
{
    public class MachineDownloadStartEvent
    {
        public MachineDownloadStartEvent(params int[] gameIds)
        {
            GameIds = gameIds;
        }

        public int[] GameIds { get; private set; }
    }
}
