/*
 * Wraps a plugin's scene under a root scene object of its own and routes dialog display and back
 * navigation through it. Initialize attaches the plugin scene and stores the plugin and contest
 * panel used later by pausing and back handling. Each of the three show overrides shares one
 * open-dialog counter: it increments the counter, pauses the plugin, awaits the base display, and
 * in a finally block decrements the counter. Back navigation tries the plugin, then the contest
 * panel, then HandleBack, then the base screen.
 */
using System;
using System.Threading.Tasks;
using BrivaRix.Common.Screens.Contests;
using Evtero;
using Evtero.Scene;
using Plugin;
using Slots.Common.Navigation;

namespace BrivaRix.Common.Screens.Plugin
{
    /// <summary>
    /// Hosts an embedded plugin scene and freezes it while any dialog shown through this screen is
    /// open, resuming it once the last such dialog closes.
    /// </summary>
    public class PluginScreen : ViewContextImpl
    {
        private ContestPanel _contestPanel;
        private IPlugin _plugin;
        /// <summary>
        /// Shared by all three show overrides, so nested dialogs keep the plugin paused. Example:
        /// with two dialogs open, closing one leaves 1 and the plugin stays paused; closing the
        /// other reaches 0 and resumes it.
        /// </summary>
        private int _openDialogs;
        private readonly SceneObject _sceneObject;
        public Action HandleBack;

        public override SceneObject SceneObject
        {
            get { return _sceneObject; }
        }


        public PluginScreen(IComponentManager componentManager)
            : base(componentManager)
        {
            // The root has no parent here; Initialize attaches the plugin scene beneath it.
            _sceneObject = new SceneObject(Static.Game, null);
        }

        public void Initialize(IPlugin plugin, ContestPanel contestPanel)
        {
            _plugin = plugin;
            _contestPanel = contestPanel;

            _sceneObject.AddChild(plugin.Scene);
        }


        public void Deinitialize()
        {
            // Only scene children are detached; the plugin and contest panel references keep their
            // values.
            _sceneObject.RemoveAllChildren(ComponentRemoveMode.KeepRenderTargets);
        }


        public void TryPause()
        {
            if (_plugin != null)
            {
                _plugin.Pause(true);
                // Ticks the scene once with zero elapsed and zero total time, right after pausing,
                // so no time passes during that update.
                _plugin.Scene.Update(new GameTime(TimeSpan.Zero, TimeSpan.Zero));
            }
        }


        public override async Task ShowModalScreen(IScreen screen, Task closeTask)
        {
            _openDialogs++;
            // Pauses again even when a dialog is already open; only resuming depends on the
            // counter.
            TryPause();
            try
            {
                await base.ShowModalScreen(screen, closeTask);
            }
            finally
            {
                // Runs whether the base call completes or throws, which keeps the counter
                // balanced; resuming needs both a count of zero and a plugin.
                if (--_openDialogs == 0 && _plugin != null)
                    _plugin.Pause(false);
            }
        }


        public override async Task<T> ShowModal<T>(ISceneObjectHolder sceneObjectHolder, Task<T> closeTask, Action addedCallback = null, float fade = 0.35f, Mode mode = ScreenDefaults.Mode)
        {
            _openDialogs++;
            TryPause();
            try
            {
                return await base.ShowModal(sceneObjectHolder, closeTask, addedCallback, fade, mode);
            }
            finally
            {
                if (--_openDialogs == 0 && _plugin != null)
                    _plugin.Pause(false);
            }
        }


        public override async Task<T> ShowNormal<T>(ISceneObjectHolder sceneObjectHolder, Task<T> closeTask, Action addedCallback = null, float fade = 0.35f, Mode mode = ScreenDefaults.Mode)
        {
            _openDialogs++;
            TryPause();
            try
            {
                return await base.ShowNormal(sceneObjectHolder, closeTask, addedCallback, fade, mode);
            }
            finally
            {
                if (--_openDialogs == 0 && _plugin != null)
                    _plugin.Pause(false);
            }
        }


        public override bool OnNavigateBack()
        {
            // The first handler that reports true stops the chain; the base handler runs only if
            // none of the three handled the back action.
            if ((_plugin != null) && _plugin.OnNavigateBack())
                return true;

            if ((_contestPanel != null) && _contestPanel.OnNavigateBack())
                return true;

            // A set HandleBack callback always consumes the back action, whatever it does.
            if (HandleBack != null)
            {
                HandleBack();
                return true;
            }
            return base.OnNavigateBack();
        }
    }
}
