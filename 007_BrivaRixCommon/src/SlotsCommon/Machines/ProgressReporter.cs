using Slots.Common.Events;

namespace Slots.Common.Machines
{
    /// <summary>
    /// Tells the lobby how machine downloads go: which start and end, how far one is (in steps of a
    /// hundredth), which machines show the download icon, and that all was reset.
    /// </summary>
    public class ProgressReporter
    {
        private readonly EventAggregator _eventAggregator;
        private int _lastGameId = -1;
        private int _lastStep = -1;

        public ProgressReporter(EventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void Start(params int[] gameIds)
        {
            _eventAggregator.SendMessage(new MachineDownloadStartEvent(gameIds));
        }

        public void Progress(int gameId, double progress)
        {
            var step = (int)(progress * 100);
            if (gameId == _lastGameId && step == _lastStep)
                return;
            _lastGameId = gameId;
            _lastStep = step;
            _eventAggregator.SendMessage(new MachineDownloadProgressEvent(gameId, progress));
        }

        public void Finish(params int[] gameIds)
        {
            _eventAggregator.SendMessage(new MachineDownloadFinishEvent(gameIds));
        }

        public void ShowIcon(params int[] gameIds)
        {
            _eventAggregator.SendMessage(new MachineDownloadShowIconEvent(gameIds));
        }

        public void HideIcon(params int[] gameIds)
        {
            _eventAggregator.SendMessage(new MachineDownloadHideIconEvent(gameIds));
        }

        public void Reset()
        {
            _eventAggregator.SendMessage(new MachineDownloadResetEvent());
        }
    }
}
