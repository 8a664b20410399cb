/*
 * Creates overlay scene objects from a template scene, chosen by OverlayTemplate, and attaches
 * them to icons as children. Each child gets an id taken from its Overlay value, which makes
 * adding and removing idempotent. Resources are looked up by name once and cached by enum index.
 * The class also wraps icons in the golden coming-soon frame, scales progress bars, and runs one
 * shared lock-title animation that can move between icons.
 */
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using BrivaRix.Common.Utils;
using Evtero;
using Evtero.Actions;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2;
using Evtero.SceneV2.Resource;
using Evtero.SceneV2.Widgets;
using Evtero.States;
using Slots.Common.Helpers;
using Slots.Common.Lobby.Model.Games;
using Button = Evtero.SceneV2.Widgets.Button;

namespace BrivaRix.Common.Screens
{
    public class GameIconOverlayFactory
    {

        /// <summary>
        /// Each value's attribute names the template scene that the constructor loads through
        /// String().
        /// </summary>
        public enum OverlayTemplate
        {
            [Value("sceneIcon.object")]
            Normal,
            [Value("sceneIconFeatured.object")]
            Featured,
        }
        /// <summary>
        /// String() gives the resource name to find in the template, and ToFastString() gives the
        /// id the overlay child carries on the icon.
        /// </summary>
        public enum Overlay
        {
            [Value("New")]
            New,
            [Value("Lock")]
            Lock,
            [Value("LockTitle")]
            LockTitle,
            [Value("Featured")]
            Featured,
            [Value("Comingsoon")]
            Comingsoon,
            [Value("slot_in_progress")]
            Loading,
            [Value("Maintenance")]
            Maintenance,
            [Value("DownloadIcon")]
            DownloadIcon,
            [Value("PayToUnlock")]
            PayToUnlock,
            [Value("Premium")]
            Premium

        }

        private static readonly FastString ShowState = FastString.Make("show");
        public static readonly FastString ProgressBarId = FastString.Make("progress");

        private readonly SceneBuilder _sceneBuilder;
        private readonly SceneResource _templateResource;
        /// <summary>
        /// A cache indexed by (int)Overlay, so it needs the enum's default numbering from zero
        /// without gaps. A failed lookup stays null and is tried again on the next call.
        /// </summary>
        private readonly SceneObjectResource[] _overlaysResources;
        private readonly SceneObjectResource _comingSoonObjectResource;
        /// <summary>
        /// A single lock-title object shared by all icons; it is created on the first
        /// ShowLockedAnimation call.
        /// </summary>
        private SceneObject _lockAnimation;
        private CancellationTokenSource _lockAnimationCancellationTokenSource;

        public GameIconOverlayFactory(IContentManager conteneManager, SceneBuilder sceneBuilder, OverlayTemplate template)
        {
            _sceneBuilder = sceneBuilder;
            _templateResource = conteneManager.Load<SceneResource>(template.String());
            _comingSoonObjectResource = _templateResource.Find("ComingsoonObject");

            // Узнаем, сколько всего перечислений в Overlay
            var overlaysCount = System.Enum.GetValues(typeof(Overlay)).Length;
            _overlaysResources = new SceneObjectResource[overlaysCount];
        }

        /// <summary>
        /// Returns the overlay already on the icon if there is one, so repeated calls add nothing.
        /// It returns null, and attaches nothing, when the template lacks the resource.
        /// </summary>
        public SceneObject AddOverlay(SceneObject icon, Overlay overlay)
        {
            var result = icon.FindById<SceneObject>(overlay.ToFastString());
            if (result != null)
            {
                return result;
            }

            result = CreateOverlay(overlay);
            if (result != null)
            {
                result.Id = overlay.ToFastString();
                icon.AddChild(result);
            }
            return result;
        }

        public void RemoveOverlay(SceneObject icon, Overlay overlay)
        {
            var child = icon.FindById<SceneObject>(overlay.ToFastString());
            if (child != null)
            {
                icon.RemoveChild(child, ComponentRemoveMode.Dispose);
            }
        }

        /// <summary>
        /// Builds a new, unattached overlay, or returns null if the template has no such resource.
        /// </summary>
        public SceneObject CreateOverlay(Overlay overlay)
        {
            var resource = _overlaysResources[(int)overlay];
            if (resource == null)
            {
                resource = _templateResource.Find(overlay.String());
                _overlaysResources[(int)overlay] = resource;
            }
            if (resource == null)
            {
                return null;
            }

            return _sceneBuilder.BuildSceneObject<SceneObject>(resource, _templateResource);
        }

        /// <summary>
        /// Works only on icons that have sprites. The current children are copied to an array
        /// first, because removing them changes the collection. They are detached with mode None so
        /// they survive the removal. A ComingsoonObject frame, stripped of its own template
        /// children, then goes under the icon and takes the old children as its own.
        /// </summary>
        public void MakeGoldenIcon(SceneObject icon)
        {
            if (_comingSoonObjectResource == null)
            {
                return;
            }

            var sprites = icon.FindByType<SpriteSceneObject>();
            if (sprites.Count > 0)
            {
                var components = icon.Components.All.OfType<SceneObject>().ToArray();

                icon.RemoveAllChildren(ComponentRemoveMode.None);
                var comingSoonIcon = _sceneBuilder.BuildSceneObject<SceneObject>(_comingSoonObjectResource, _templateResource);
                comingSoonIcon.RemoveAllChildren(ComponentRemoveMode.Immediately);
                icon.AddChild(comingSoonIcon);
                
                foreach (var component in components)
                {
                    comingSoonIcon.AddChild(component);
                }
            }
        }

        /// <summary>
        /// Changes only the X scale and keeps Y. For example, a progress of 0.25 sets the X scale
        /// to 0.25.
        /// </summary>
        public static void SetProgress(SceneObject bar, float progress)
        {

            bar.Model.Scale = new Vector2D(progress, bar.Model.Scale.Y);
        }

        /// <summary>
        /// Ends the enter action of the "show" state on the shared animation. Before the first
        /// ShowLockedAnimation call, this does nothing.
        /// </summary>
        public void HideLockedAnimation()
        {
            if (_lockAnimation != null)
            {
                var state = _lockAnimation.StateMachine.FindStateById(ShowState);
                if (state != null && state.EnterAction != null)
                {
                    state.EnterAction.End();
                }
            }
        }

        /// <summary>
        /// Cancelling the previous token stops an earlier call's await from detaching the object
        /// after it has moved. For example, a click on A and then on B before A's show ends: A's
        /// continuation sees cancellation and leaves the animation on B. Only the latest call
        /// removes it when the show event completes.
        /// </summary>
        public async void ShowLockedAnimation(Button icon, GameSubType gameInfo)
        {
            if (_lockAnimation == null)
            {
                _lockAnimation = CreateOverlay(Overlay.LockTitle);
            }
            if (_lockAnimationCancellationTokenSource != null)
            {
                _lockAnimationCancellationTokenSource.Cancel();
            }
            _lockAnimationCancellationTokenSource = new CancellationTokenSource();

            if (_lockAnimation.Parent != null)
            {
                // Taken off without disposing it: the next call shows it again.
                _lockAnimation.SceneParent.RemoveChild(_lockAnimation, ComponentRemoveMode.Deinitialize);
            }

            var levelText = _lockAnimation.FindById<TextSceneObject>((FastString)"LevelText");
            // The level number is written with invariant culture, so digit formatting does not
            // depend on locale.
            levelText.Text = gameInfo.levelTypeId.ToString(CultureInfo.InvariantCulture);

            icon.AddChild(_lockAnimation);

            var token = _lockAnimationCancellationTokenSource.Token;
            await _lockAnimation.PostStateMachineEventAsync(ShowState);
            if (!token.IsCancellationRequested && _lockAnimation != null && _lockAnimation.SceneParent != null)
            {
                _lockAnimation.SceneParent.RemoveChild(_lockAnimation, ComponentRemoveMode.Deinitialize);
            }
        }
    }
}
