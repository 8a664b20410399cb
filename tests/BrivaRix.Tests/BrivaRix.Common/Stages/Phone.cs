using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Content;
using Android.Views;
using BrivaRix.Android;
using BrivaRix.Common;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Stages;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.PreLobby;
using Com.Android.Vending.Billing;
using Evtero;
using Evtero.Scene;
using Launcher;
using Plugin.Common.Slot;
using ReelsEngine.BaseGame;
using Slots.Common.DeviceInfo;
using Slots.Common.Lobby;
using Slots.Common.Machines;

namespace BrivaRix.Tests.BrivaRix.Common.Stages
{
    /// <summary>
    /// A phone running the program as the launcher starts it: the package 006's build makes
    /// installed, its application created and its main activity created, started, resumed and
    /// focused, with the program's own bootstrapper and services on the SDK stand-ins and the
    /// host's display; the game server stand-in behind the proxy setting, and the player's finger
    /// on the screen. Each phone is a new device: its app data and its storage are a folder of
    /// its own, so each logs in a new guest. Play's billing is on it when asked, as the launcher
    /// installs it; without it, the phone's Play is too old to buy.
    /// </summary>
    sealed class Phone : IDisposable
    {
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);
        static int _made;

        public readonly MainActivity Activity;

        /// <summary>The game an earlier start left in Static (nothing takes it out when it ends).</summary>
        readonly Game _before;

        readonly bool _playStore;

        public Phone(bool playStore = false)
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                throw new InvalidOperationException("this test draws with OpenGL and needs an X display: set DISPLAY");
            _ = GameServerStandIn.World;
            var device = Path.Combine(AndroidDataFolder.Folder, "phone" + Interlocked.Increment(ref _made));
            Context.DataDirectory = Path.Combine(device, "data");
            // The device's storage (the guest's id, downloads, cached images) is its user's documents.
            Environment.SetEnvironmentVariable("HOME", device);
            _before = global::BrivaRix.Common.Static.Game;
            var manifest = AppManifest.Read(Path.Combine(AppContext.BaseDirectory, "BrivaRix.Android.apk"), AppContext.BaseDirectory);
            manifest.Install();
            _playStore = playStore;
            if (playStore)
                PlayStore.Install();
            ((MainApplication)manifest.CreateApplication()).OnCreate();
            Activity = (MainActivity)System.Activator.CreateInstance(manifest.MainActivityType);
            Activity.Intent = new Intent(Intent.ActionMain);
            Activity.PerformCreate(null);
            Activity.PerformStart();
            Activity.PerformResume();
            Activity.OnWindowFocusChanged(true);
        }

        public StageManager Stages
        {
            get { return Resolve<StageManager>(); }
        }

        public T Resolve<T>()
        {
            return global::BrivaRix.Common.Static.Get<T>();
        }

        /// <summary>Waits until the game has started and the stage running is of the given type.</summary>
        public T WaitForStage<T>() where T : StageBase
        {
            T stage = null;
            WaitUntil(() => global::BrivaRix.Common.Static.Game.Started.IsCompleted && (stage = Stages.CurrentStage as T) != null);
            return stage;
        }

        /// <summary>Logs in with the login's button (the guest's or Facebook's) and waits for the lobby.</summary>
        public LobbyStage LogIn(string button = "GuestBtn")
        {
            WaitForStage<PreLobbyStage>();
            Tap(button);
            return WaitForStage<LobbyStage>();
        }

        /// <summary>
        /// The lobby's welcome: a new player's bonus, the daily bonus wheel collected, the
        /// banner's message and the login offer closed, and the lobby's first run over.
        /// </summary>
        public void PassTheWelcome(bool newPlayer = true)
        {
            if (newPlayer)
                Tap("CollectBtn");
            Tap("SpinButton");
            Tap("CollectCheckbox");
            Tap("CloseBtn");
            WaitUntil(() => Resolve<PersonalOffersService>().ActiveGameOffer != null);
            Tap("CloseBtn");
            WaitUntil(() => !Resolve<UserSettings>().FirstLobbyRun);
        }

        /// <summary>A long touch in the screen's top left corner: the developer's service menu opens.</summary>
        public void OpenTheServiceMenu()
        {
            LongTouch(new Vector2D(2, 30));
        }

        /// <summary>
        /// The finger held still for 1.5 s while the game runs its frames, then lifted 1.5 s after
        /// it came down by the events' times too: the engine's long touch (held as the frames run)
        /// and the service menu's long tap (timed by the events) both take it.
        /// </summary>
        void LongTouch(Vector2D at)
        {
            Activity.OnTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, at.X, at.Y, MetaState.None));
            Thread.Sleep(1500);
            Activity.OnTouchEvent(MotionEvent.Obtain(0, 1500, MotionEventActions.Up, at.X, at.Y, MetaState.None));
        }

        /// <summary>Taps the lobby's machine and agrees to its download; waits until it is on the phone.</summary>
        public void DownloadMachine(LobbyStage lobby, int machine)
        {
            Tap(lobby, "Game" + machine);
            Tap("DownloadBtn");
            Tap("OkBtn");
            WaitUntil(() => Resolve<IMachineManager>().IsDownloaded(machine));
        }

        /// <summary>Downloads the lobby's machine, taps it again and waits for the stage that opens it.</summary>
        public T OpenMachine<T>(LobbyStage lobby, int machine) where T : StageBase
        {
            DownloadMachine(lobby, machine);
            Tap(lobby, "Game" + machine);
            return WaitForStage<T>();
        }

        /// <summary>Touches the machine's spin button once its reels stand still, as they must for a spin.</summary>
        public void Spin(StageBase stage)
        {
            WaitUntil(() => stage.Screen.SceneObject.Components.All.OfType<GraphicsSlotGame<BaseReelsGame>>()
                .Any(game => ReelsStates.ActiveStateIs(game.ReelsGame.GameLogic, ReelsStates.Idle)));
            Tap(stage, "spin");
        }

        /// <summary>Waits until done holds on the game thread, for a minute unless told how long.</summary>
        public void WaitUntil(Func<bool> done, TimeSpan? timeout = null)
        {
            var clock = Stopwatch.StartNew();
            while (!OnGameThread(done))
            {
                if (clock.Elapsed > (timeout ?? Timeout))
                    throw new TimeoutException("the program did not get there");
                Thread.Sleep(20);
            }
        }

        /// <summary>Runs on the game thread of this phone's game, once it has started; the default before.</summary>
        public T OnGameThread<T>(Func<T> func)
        {
            var game = global::BrivaRix.Common.Static.Game;
            if (!global::BrivaRix.Common.Static.IsInitialized || game == null || game == _before)
                return default(T);
            T result = default(T);
            game.Platform.GameThreadEnvironment.SynchronizationContext.Send(s => result = func(), null);
            return result;
        }

        /// <summary>
        /// Waits until the screen's top object shows a touchable button of the id, and touches
        /// its middle as the player's finger would.
        /// </summary>
        public void Tap(string id)
        {
            Tap(Top, id);
        }

        /// <summary>Touches a button of the lobby's bottom panel, which lies under the top panel on the screen's stack.</summary>
        public void TapInBottomPanel(string id)
        {
            Tap(() => ((Screen)Resolve<ScreenFactory>().BottomPanel()).SceneObject, id);
        }

        /// <summary>
        /// Touches the stage's button of the id, once no fade stands over the stage and the button
        /// shows on the screen; the touch goes down the screen's stack as the player's would.
        /// </summary>
        public void Tap(StageBase stage, string id, bool hold = false)
        {
            Tap(() => Top() is FadeSceneObject ? null : stage.Screen.SceneObject, id, hold);
        }

        /// <summary>
        /// Waits until the object found holds a touchable button of the id shown on the screen
        /// (a list may hold one of that id beyond the screen's edge too), and touches its middle.
        /// </summary>
        public void Tap(Func<SceneObject> within, string id, bool hold = false, int taps = 1)
        {
            Tap(() =>
            {
                var found = within();
                return found != null ? found.FindAllById<SceneObject>(id).FirstOrDefault(button => Middle(button) != null) : null;
            }, hold, taps);
        }

        /// <summary>
        /// Waits until the object found is a touchable button, shown on the screen and standing
        /// still, and touches its middle; a hold is a long touch there, and more taps than one
        /// follow each other at once, as a hasty finger's.
        /// </summary>
        public void Tap(Func<SceneObject> find, bool hold = false, int taps = 1)
        {
            Vector2D? middle = null;
            WaitUntil(() =>
            {
                var button = find();
                var at = button != null ? Middle(button) : null;
                // A popup still growing in moves its buttons, so the finger waits until it stands still.
                var still = at != null && at == middle;
                middle = at;
                return still;
            });
            if (hold)
            {
                LongTouch(middle.Value);
                return;
            }
            for (var tap = 0; tap < taps; tap++)
            {
                Activity.OnTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, middle.Value.X, middle.Value.Y, MetaState.None));
                Activity.OnTouchEvent(MotionEvent.Obtain(0, 10, MotionEventActions.Up, middle.Value.X, middle.Value.Y, MetaState.None));
            }
        }

        /// <summary>The screen's top object: the popup shown, else the stage's screen.</summary>
        public static SceneObject Top()
        {
            return global::Evtero.Static.Game.ComponentManager.Top();
        }

        /// <summary>
        /// The screen's stack, top first: a popup shown over a stage may lie under a panel the stage
        /// raised over it.
        /// </summary>
        public static IEnumerable<SceneObject> Stack()
        {
            var entries = (System.Collections.IEnumerable)typeof(ComponentManager)
                .GetField("entries", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(global::Evtero.Static.Game.ComponentManager);
            return entries.Cast<object>().Select(entry => (SceneObject)entry.GetType().GetField("SceneObject").GetValue(entry)).Reverse().ToList();
        }

        /// <summary>The topmost object of the id shown on the screen; null when none is.</summary>
        public static T OnScreen<T>(string id) where T : SceneObject
        {
            return Stack().SelectMany(o => o.FindAllById<T>(id)).FirstOrDefault(Shown);
        }

        /// <summary>The text of the topmost text of the id shown on the screen; null when none is.</summary>
        public static string Text(string id)
        {
            var text = OnScreen<TextSceneObject>(id);
            return text != null ? text.Text : null;
        }

        /// <summary>Whether the object and all it lies in are visible.</summary>
        public static bool Shown(SceneObject sceneObject)
        {
            for (var shown = sceneObject; shown != null; shown = shown.SceneParent)
                if (!shown.Visible)
                    return false;
            return true;
        }

        /// <summary>Where the middle of a touchable button is on the screen; null when it is hidden or beyond the screen's edge.</summary>
        Vector2D? Middle(SceneObject button)
        {
            if (!button.IsTouchable || button.Model.Size.Width <= 0 || !Shown(button))
                return null;
            var model = button.Model;
            var at = model.WorldPosition + model.WorldTransform.Transform(new Vector2D(model.Size.Width / 2f, model.Size.Height / 2f) - model.Origin);
            var screen = Activity.Resources.DisplayMetrics;
            return at.X >= 0 && at.Y >= 0 && at.X < screen.WidthPixels && at.Y < screen.HeightPixels ? at : (Vector2D?)null;
        }

        public void Dispose()
        {
            Activity.PerformPause();
            Activity.PerformStop();
            Activity.PerformDestroy();
            if (_playStore)
                InAppBillingService.Uninstall();
        }
    }
}
