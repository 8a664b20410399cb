using System.Threading.Tasks;
using BrivaRix.Common.Bootstrapper;
using BrivaRix.Common.DeveloperTools;
using BrivaRix.Common.Managers;
using BrivaRix.Common.Notifications;
using BrivaRix.Common.Stages;
using BrivaRix.Common.Stages.PreLobby;
using Evtero;
using NLog;
using Plugin.Common.Slot.Events;
using Slots.Common;

namespace BrivaRix.Common
{
    /// <summary>
    /// The program's game, made by the activity once its platform is ready, with the bootstrapper
    /// whose InitializeEarly already ran. On its first frame it initializes the bootstrapper and
    /// Static, then opens the pre-lobby the way every reconnect does; from then on each frame
    /// updates the stages and sends the queued requests. Pausing and resuming the game are told
    /// to the stages and services.
    /// </summary>
    public class BrivaRixGame : SlotsGame
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly BootstrapperBase _bootstrapper;
        private readonly TaskCompletionSource<bool> _startedSource = new TaskCompletionSource<bool>();
        private LifecycleManager _lifecycleManager;
        private TestController _testController;
        private bool _started;

        public BrivaRixGame(IPlatform platform, BootstrapperBase bootstrapper)
            : base(platform)
        {
            _bootstrapper = bootstrapper;
            FramePulsate += OnFramePulsate;
        }

        /// <summary>
        /// Completes once the services are up and the first stage opened.
        /// </summary>
        public Task Started
        {
            get { return _startedSource.Task; }
        }

        public Slots.Common.Utils.DeviceScreen DeviceScreen
        {
            get { return Static.DeviceScreen; }
        }

        public override void Pause()
        {
            base.Pause();
            if (_lifecycleManager != null)
                _lifecycleManager.GamePaused();
        }

        public override void Resume()
        {
            base.Resume();
            // The activity resumes the game from its own thread; the stages resume on the game
            // thread, where they load and draw.
            if (_lifecycleManager != null)
                Static.Dispatcher.ToGameThreadAsync(_lifecycleManager.GameResumed);
        }

        /// <summary>
        /// The game gone, Static no longer names it and the slot's channel no longer reaches its
        /// stages, so a game made after it (the activity made again) starts from an uninitialized
        /// Static, not from this one's services, and its slot is heard by its own stage alone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (Static.Game == this)
            {
                Static.DeInitialize();
                SlotEventModel.Aggregator.Dispose();
            }
        }

        private void OnFramePulsate(GameTime time)
        {
            if (!_started)
            {
                _started = true;
                Start();
                return;
            }
            if (_lifecycleManager != null)
                _lifecycleManager.Update(time);
        }

        /// <summary>
        /// async void: a failure to start goes to the game thread, as any other failure there.
        /// </summary>
        private async void Start()
        {
            await _bootstrapper.Initialize(this);
            var container = _bootstrapper.Container;
            Static.Initialize(this, container);
            Dev.Initialize(container.Resolve<IGameDevTools>());

            var stageManager = container.Resolve<StageManager>();
            _lifecycleManager = container.Resolve<LifecycleManager>();
            // The service menu opens on a long tap from now on.
            _testController = container.Resolve<TestController>();
            // The bonus reminders follow the events from now on: one is set as the game pauses.
            container.Resolve<LocalNotificationsScheduler>();
            Log.Info("Game started");

            await stageManager.PreLobby(new PreLobbyStageParams(PreLobbyStageParams.OpenMode.ApplicationStart)
            {
                Target = new LobbyStageTargetPath(),
                Preloader = stageManager.Factory.LobbyPreloader()
            });
            _startedSource.SetResult(true);
        }
    }
}
