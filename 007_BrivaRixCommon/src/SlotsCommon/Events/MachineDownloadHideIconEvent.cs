namespace Slots.Common.Events
{
    public class MachineDownloadHideIconEvent
    {
        public MachineDownloadHideIconEvent(params int[] gameIds)
        {
            GameIds = gameIds;
        }

        public int[] GameIds { get; private set; }
    }
}
