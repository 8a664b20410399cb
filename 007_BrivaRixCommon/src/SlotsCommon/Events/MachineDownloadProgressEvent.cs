namespace Slots.Common.Events
{
    public class MachineDownloadProgressEvent
    {
        public MachineDownloadProgressEvent(int gameId, double progress)
        {
            GameId = gameId;
            Progress = progress;
        }

        public int GameId { get; private set; }

        public double Progress { get; private set; }
    }
}
