namespace Slots.Common.Events
{
    public class MachineDownloadFinishEvent
    {
        public MachineDownloadFinishEvent(params int[] gameIds)
        {
            GameIds = gameIds;
        }

        public int[] GameIds { get; private set; }
    }
}
