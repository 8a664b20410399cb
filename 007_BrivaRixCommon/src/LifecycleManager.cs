/*
 * Relays host application lifecycle calls to the game's services. Update is called with the
 * current GameTime and advances stages, then the debug display, then asks the request manager to
 * send pending requests. GamePaused and GameResumed log the transition and publish a matching
 * event through the event aggregator. Resuming first checks free device space and the network
 * connection, then announces the resume, so subscribers are notified after both checks have been
 * called.
 */
using System.Threading;
using BrivaRix.Common.Managers;
using BrivaRix.Common.Stages;
using Evtero;
using NLog;
using Slots.Common;
using Slots.Common.Events;
using Slots.Common.Network;
using Slots.Common.Utils;

namespace BrivaRix.Common
{
    internal class LifecycleManager
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly DeviceSpaceController _deviceSpaceController;
        private readonly INetworkConnectionManager _connMgr;
        private readonly IDebugDisplay _debugDisplay;
        private readonly StageManager _stageManager;
        private readonly RequestManager _requestMgr;
        private readonly IEventAggregator _eventAggregator;

        public LifecycleManager(DeviceSpaceController deviceSpaceController,
            INetworkConnectionManager connMgr,
            IDebugDisplay debugDisplay,
            StageManager stageManager,
            RequestManager requestMgr,
            IEventAggregator eventAggregator)
        {
            _deviceSpaceController = deviceSpaceController;
            _connMgr = connMgr;
            _debugDisplay = debugDisplay;
            _stageManager = stageManager;
            _requestMgr = requestMgr;
            _eventAggregator = eventAggregator;
        }

        internal void Update(GameTime time)
        {
            _stageManager.Update(time);
            _debugDisplay.Update(time);
            _requestMgr.ForceMakeRequests();
        }

        public void GamePaused()
        {
            Log.Info("App paused");
            _eventAggregator.SendMessage(new GamePausedEvent());
        }

        public void GameResumed()
        {
            Log.Info("App resumed");
            // Passes no callback and a default token, so this space check cannot be cancelled from
            // here.
            _deviceSpaceController.EnsureDeviceHasEnoughFreeSpace(null, default(CancellationToken));
            _connMgr.CheckConnection();
            _eventAggregator.SendMessage(new GameResumedEvent());
        }
    }
}
