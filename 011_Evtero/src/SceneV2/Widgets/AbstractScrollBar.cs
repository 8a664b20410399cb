/*
 * Base for scroll bars that track a direction, a viewport size and a content size, and show or
 * hide themselves according to their style. UpdateSize stores both sizes and passes them, with the
 * parent's size, to the subclass. Under DependsContent it sets visibility from whether content
 * overflows. Show and Hide act only under the default style value: Show ends a running hide
 * animation, and Hide runs HideAction through the activator, whose Done then makes the bar
 * invisible.
 */
using System;
using Evtero.Actions;
using Evtero.Scene;
using OpenTK;

namespace Evtero.SceneV2.Widgets
{
	public abstract class AbstractScrollBar : SceneObject, Evtero.SceneV2.Widgets.IScrollBar
	{
		private Evtero.SceneV2.Widgets.Direction direction;
		
		private AbstractIntervalAction hideAction;
		
		private Evtero.Actions.ActionActivator activator;

		private Size viewPortSize;
		
		private Size contentSize;

		public static float DefaultHideAnimDuration = 330f;
		
		public abstract void UpdatePosition (Vector2D contentPosition);
		
		protected abstract void UpdateScrollBarParams (Size scrollSliderSize, Size contentSize, Size viewPortSize);

		public AbstractScrollBar (Game game, Direction direction) : base (game, null)
		{
			this.direction = direction;
			activator = new ActionActivator(game);
			HideAction = CreateDefaultHideAnimation(this, DefaultHideAnimDuration);
		}

		public Evtero.SceneV2.Widgets.ScrollBarStyle Style {
			get;
			set;
		}

		void SetInvisible()
		{
			Visible = false;
		}
		
		public Direction Direction {
			get {
				return direction;
			}
		}

		public AbstractIntervalAction HideAction {
			get {
				return hideAction;
			}
			set {
				// The SetInvisible handler moves from the old action to the new one, so only the
				// current action hides the bar when it completes.
				if (hideAction != null) {
					hideAction.Done -= SetInvisible;
				}
				hideAction = value;
				if (hideAction != null) {
					hideAction.Done += SetInvisible;
				}
			}
		}

		public override void Initialize()
		{
			base.Initialize ();
			if (Style == ScrollBarStyle.AlwaysVisible) {
				Visible = true;
			}
		}

		public void Show()
		{
			if (Style == default (ScrollBarStyle) && HasScrollingContent ()) {
				// A hide animation that is still running is ended through the activator and
				// detached before the bar is made visible.
				if (activator.Action != null && !activator.Action.IsDone) {
					activator.End ();
					activator.Action = null;
				}
				Visible = true;
			}
		}

		public void Hide()
		{
			if (Style == default (ScrollBarStyle)) {
				if (HideAction != null) {
					activator.Action = HideAction;
					activator.Start ();
				} else {
					Visible = false;
				}
			}
		}
		
		public void UpdateSize (Size viewPortSize, Size contentSize)
		{
			this.viewPortSize = viewPortSize;
			this.contentSize = contentSize;

			UpdateScrollBarParams (SceneParent.Model.size, contentSize, viewPortSize);
			
			if (Style == ScrollBarStyle.DependsContent) {
				Visible = HasScrollingContent();
			}
		}
		
		protected void Update()
		{
			UpdateScrollBarParams (SceneParent.Model.size, contentSize, viewPortSize);
		}

		protected bool HasScrollingContent ()
		{
			// Only the axis matching the direction is compared. Horizontal with a viewport width
			// of 200 and a content width of 500 gives true; equal sizes give false.
			bool isHorizontal = direction == Evtero.SceneV2.Widgets.Direction.Horizontal;
			int viewPort = isHorizontal ? viewPortSize.Width : viewPortSize.Height;
			int content = isHorizontal ? contentSize.Width : contentSize.Height;
			
			return content > viewPort;
		}
		
		public static InterpolateAction<Color> CreateDefaultHideAnimation (SceneObject sceneObject, float duration)
		{
			// Fades the object's colour from opaque white to transparent white. Done then restores
			// opaque white, so the next Show starts fully visible.
			Color c = Color.White;
			InterpolateAction<Color> action = new InterpolateAction<Color> ()
				.WithParameters (duration, c,
				                 new Color (c.R, c.G, c.B, 0),
				                 (v1, v2, amount) => Color.LinearInterpolation (v1, v2, amount));
			action.ValueChange += v => sceneObject.Model.Color = v;
			action.Done += () => sceneObject.Model.Color = c;
			return action;
		}
	}
}
