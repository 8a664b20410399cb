/*
 * Displays popups and screens over a view and removes them again when they close. Each popup is
 * put inside a fade layer that the component manager holds, faded and scaled in, and registered on
 * the navigation stack until its close task ends. A one-slot semaphore lets only one modal popup
 * or modal screen run at a time in a context, and WaitForIdle waits for it to be free. ShowNormal
 * does not take the semaphore, and the Popup overloads use the popup's Close event as the close
 * task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Utils;
using Evtero;
using Evtero.Scene;
using NLog;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Navigation;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens
{
    public abstract class ViewContextImpl : IViewContext
    {
        protected ViewContextImpl()
        {
        }

        protected ViewContextImpl(IComponentManager componentManager)
        {
            _componentManager = componentManager;
        }

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly IComponentManager _componentManager;
        /// <summary>
        /// An initial count of 1 makes this a lock held for the whole time a modal is shown.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);

        private ScreenFactory ScreenFactory
        {
            get { return Static.Get<ScreenFactory>(); }
        }

        public abstract SceneObject SceneObject { get; }

        public virtual bool OnNavigateBack()
        {
            return false;
        }

        public async Task WaitForIdle(CancellationToken cancellationToken)
        {
            // Taking and then freeing the slot completes only when no modal holds it. If the wait
            // is cancelled it throws before the slot is taken, so nothing needs releasing.
            await _semaphore.WaitAsync(cancellationToken);
            _semaphore.Release();
        }

        public async Task ShowModalSafe<T>(Popup<T> popup, CancellationToken cancellationToken)
        {
            try
            {
                // Only cancellation is swallowed, so cancelling the token closes the popup quietly
                // while other failures still reach the caller.
                await ShowModal(popup, cancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
        }

        public async Task<T> ShowModal<T>(Popup<T> popup, CancellationToken cancellationToken = default(CancellationToken), float fade = 0.35f)
        {
            if (popup == this) throw new InvalidOperationException("Cannot show popup in itself");
            // The same token both closes the popup and cancels the wait on its Close event.
            popup.SetCloseToken(cancellationToken);
            // The close task completes with the value the popup's Close event passes. SetShown
            // runs once the popup is inside its fade layer, before the animation starts.
            var stopper = await ShowModal(popup, TaskHelpers.FromEvent<T>(
                h => popup.Close += h,
                h => popup.Close -= h,
                cancellationToken), popup.SetShown, fade);
            return stopper;
        }

        public async Task<T> ShowNormal<T>(Popup<T> popup, CancellationToken cancellationToken = default(CancellationToken), float fade = 0.35f,
            Mode mode = Mode.Display)
        {
            if (popup == this) throw new InvalidOperationException("Cannot show popup in itself");
            popup.SetCloseToken(cancellationToken);
            // Uses the non-locking path, so it does not wait for a modal that is already open.
            var stopper = await ShowNormal(popup, TaskHelpers.FromEvent<T>(
                h => popup.Close += h,
                h => popup.Close -= h,
                cancellationToken), popup.SetShown, fade, mode);
            return stopper;
        }

        public virtual async Task ShowModalScreen(IScreen screen, Task closeTask)
        {
            // The wait has no token, so it blocks until any earlier modal has finished.
            await _semaphore.WaitAsync();
            _componentManager.Add(screen.SceneObject, new ComponentOption { Mode = Mode.Modal });
            Static.NavigationStack.RegisterView(screen);
            var sceneObject = ScreenFactory.BottomPanel().SceneObject;
            // The earlier Hidden states of both panels are saved so the finally block can restore
            // them.
            var hidden = sceneObject.Hidden;
            var topPanelSceneObject = ScreenFactory.TopPanel().Screen.SceneObject;
            var topPanelHidden = topPanelSceneObject.Hidden;
            sceneObject.Hidden = true;
            topPanelSceneObject.Hidden = true;
            SceneObject.Hidden = true;
            try
            {
                // A cancelled close task counts as a normal close.
                await closeTask;
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                SceneObject.Hidden = false;
                // A panel is shown again only if it was visible before, so a panel that was
                // already hidden stays hidden.
                if(!hidden) sceneObject.Hidden = false;
                if(!topPanelHidden) topPanelSceneObject.Hidden = false;
                Static.NavigationStack.UnregisterView(screen);
                _componentManager.Remove(screen.SceneObject);
                _semaphore.Release();
            }
        }

        private async Task<T> ShowModalInternal<T>(ISceneObjectHolder sceneObjectHolder, Task<T> closeTask, Action addedCallback = null, float fade = 0.35f,
            Mode mode = Mode.Modal)
        {
            Action<float> stepper = null;
            var so = sceneObjectHolder.SceneObject;
            var fadeSceneObject = new FadeSceneObject(so.Game, so.ContentManager);
            _componentManager.Add(fadeSceneObject, new ComponentOption { Mode = mode });
            fadeSceneObject.AddChild(so);
            if (addedCallback != null) addedCallback();
            using (var animator = new Animator())
            {
                // f runs from 0.3 to 1. With the default fade of 0.35, the shade starts at 0.105
                // and the scale at 0.3, and both end at 0.35 and full size.
                animator.LinearInterpolation(200, 0.3f, 1, stepper ?? (stepper = f =>
                {
                    fadeSceneObject.Fade = fade * f;
                    so.Model.Scale = new Vector2D(f, f);
                }));
                try
                {
                    // The view is registered only while the close task runs, so back navigation
                    // can reach it during that time.
                    Static.NavigationStack.RegisterView(sceneObjectHolder);
                    return await closeTask;
                }
                finally
                {
                    // This cleanup runs even when the close task fails or is cancelled, so the
                    // fade layer is always released.
                    Static.NavigationStack.UnregisterView(sceneObjectHolder);
                    fadeSceneObject.RemoveChild(so);
                    _componentManager.Remove(fadeSceneObject, ComponentRemoveMode.Release);
                }
            }
        }

        public virtual async Task<T> ShowModal<T>(ISceneObjectHolder sceneObjectHolder, Task<T> closeTask, Action addedCallback = null, float fade = 0.35f,
            Mode mode = Mode.Modal)
        {
            await _semaphore.WaitAsync();
            try
            {
                return await ShowModalInternal(sceneObjectHolder, closeTask, addedCallback, fade, mode);
            }
            finally
            {
                // The slot is released even if the close task throws, so later modals are not
                // blocked.
                _semaphore.Release();
                Log.Trace("Showing modal screen... Completed. Semaphore released");
            }
        }

        public virtual async Task<T> ShowNormal<T>(ISceneObjectHolder sceneObjectHolder, Task<T> closeTask, Action addedCallback = null, float fade = 0.35f,
            Mode mode = Mode.Modal)
        {
            // Mode defaults to Modal here, while the Popup overload passes Display by default.
            var result = await ShowModalInternal(sceneObjectHolder, closeTask, addedCallback, fade, mode);
            return result;
        }
    }
}
