using System;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Screens.Popups;
using Evtero;
using Evtero.Scene;
using Slots.Common.Navigation;

namespace BrivaRix.Common.Screens
{
    /// <summary>
    /// Application-level screen abstraction
    /// </summary>
    public interface IViewContext : ISceneObjectHolder, INavigationBackSupport, IDisplayable
    {
        /// <summary>
        /// Asynchronously waits until current frame is rendered
        /// </summary>
        Task WaitForIdle(CancellationToken cancellationToken);

        /// <summary>
        /// Shows popup within a context because context closing may lead to popup closing as well
        /// </summary>
        Task ShowModalSafe<T>(Popup<T> popup, CancellationToken cancellationToken);

        /// <summary>
        /// Shows popup within a context because context closing may lead to popup closing as well
        /// </summary>
        Task<T> ShowModal<T>(Popup<T> popup, CancellationToken cancellationToken = default(CancellationToken), float fade = 0.35f);

        /// <summary>
        /// Default mode is Basic; the modal overload below defaults to Modal, so pick the overload
        /// by the mode wanted.
        /// </summary>
        Task<T> ShowNormal<T>(Popup<T> popup, CancellationToken cancellationToken = default(CancellationToken), float fade = 0.35f, Mode mode = Mode.Basic);

        /// <summary>
        /// Shows popup within a context because context closing may lead to popup closing as well
        /// </summary>
        Task<T> ShowModal<T>(ISceneObjectHolder sceneObjectHolder, Task<T> closeTask, Action addedCallback = null, float fade = 0.35f, Mode mode = Mode.Modal);

        /// <summary>
        /// Non-modal counterpart of the overload above; the popup closes when closeTask completes.
        /// </summary>
        Task<T> ShowNormal<T>(ISceneObjectHolder sceneObjectHolder, Task<T> closeTask, Action addedCallback = null, float fade = 0.35f, Mode mode = Mode.Basic);

        /// <summary>
        /// The modal screen stays shown until closeTask completes.
        /// </summary>
        Task ShowModalScreen(IScreen screen, Task closeTask);

        /// <summary>
        /// Returns true when the context consumed the back navigation.
        /// </summary>
        bool OnNavigateBack();
    }
}
