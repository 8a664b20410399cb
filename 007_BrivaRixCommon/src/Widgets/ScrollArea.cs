/*
 * Lets content inside a container be dragged by touch, then glides it with damped momentum and
 * springs it back inside its bounds. A touch layer ordered above the container receives touches.
 * Once a drag passes a threshold, that layer sends children a move and an up event at an
 * unreachable point, then takes over the gesture. On each frame pulse the container's size is
 * recomputed from its children, and Update either follows the finger or, after release, integrates
 * velocity with damping and a spring for each enabled axis. OnTouchHook and Update communicate
 * through the fields _touch, _prevTouch, _touched, _scrolling, _acceleration and _dirty.
 */
using System;
using Evtero;
using Evtero.Content;
using Evtero.Events;
using Evtero.Input;
using Evtero.Scene;
using ServiceStack.Text;
using BrivaRix.Common.Utils;

namespace BrivaRix.Common.Widgets
{
    /// <summary>
    /// Content must be added to Container, not to this object: only Container's children are
    /// measured and moved.
    /// </summary>
    public class ScrollArea : SceneObject
    {
        private readonly SceneObject _container;
        private readonly TouchSceneObject _touchHook;
        /// <summary>
        /// Drives animated ScrollTo calls.
        /// </summary>
        private readonly Animator _scrollAnimator = new Animator();

        public ScrollArea(Game game, IContentManager manager)
            : base(game, manager)
        {
            _container = new SceneObject(game, manager);
            AddChild(_container);

            _touchHook = new TouchSceneObject(game, manager);
            // The maximum draw order places the hook above the container and all of its children.
            _touchHook.DrawOrder = int.MaxValue;
            _touchHook.IsTouchable = true;
            AddChild(_touchHook);
            _touchHook.Touch += OnTouchHook;

            // Defaults: both axes, a spring of 6, damping of 2, 200 px of overscroll before motion
            // is fully blocked, and a drag threshold of 1% of the widget width.
            ScrollDirection = ScrollFlags.Horizontal | ScrollFlags.Vertical;
            SpringStiffness = 6.0f;
            Damping = 2.0f;
            Resistance = 200.0f;
            ScrollThreshold = 0.01f;

            // Per-frame simulation is driven by this subscription rather than by an Update
            // override.
            FramePulse.FramePulsate += UpdateInternal;
        }

        private class TouchSceneObject : SceneObject
        {
            public TouchSceneObject(Game game, IContentManager manager)
                : base(game, manager)
            { }

            public event Action<AbstractTouchEvent> Touch;

            protected override void OnTouch(AbstractTouchEvent e)
            {
                // Forwards every touch event to the owning ScrollArea, which subscribes in its
                // constructor.
                Touch(e);
            }
        }

        /// <summary>
        /// Rate at which an out-of-bounds position is pulled back. Each frame closes dt × stiffness
        /// of the gap, so 6 at 60 fps closes 10% per frame.
        /// </summary>
        public float SpringStiffness
        {
            get;
            set;
        }

        /// <summary>
        /// The same spring step is applied to velocity with zero as the target. At 60 fps a damping
        /// of 2 removes about 3.3% of velocity per frame.
        /// </summary>
        public float Damping
        {
            get;
            set;
        }

        /// <summary>
        /// Overscroll in pixels at which motion is fully blocked. With 200, an overscroll of 100 px
        /// scales movement by 0.5.
        /// </summary>
        public float Resistance
        {
            get;
            set;
        }

        [Flags]
        public enum ScrollFlags
        {
            Horizontal = 1 << 0,
            Vertical = 1 << 1
        }

        public ScrollFlags ScrollDirection
        {
            get;
            set;
        }

        /// <summary>
        /// Fraction of the widget width the finger must travel from the touch-down point before a
        /// drag counts as a scroll. For example, 0.01 × 800 px = 8 px.
        /// </summary>
        public float ScrollThreshold
        {
            get;
            set;
        }

        public SceneObject Container { get { return _container; } }

        /// <summary>
        /// The container moves left as content scrolls right, so the offset is the negated
        /// container X.
        /// </summary>
        public float GetOffset()
        {
            return -_container.Model.Position.X;
        }

        /// <summary>
        /// Scrolls horizontally only; the offset is clamped to the range from 0 to the container
        /// width minus the widget width.
        /// </summary>
        public void ScrollTo(float offset, bool withAnimation = false)
        {
            // Refreshes the container size first so that the clamp uses the current children.
            UpdateContainerSize();

            if (offset < 0.0f)
            {
                offset = 0.0f;
            }
            else if (offset + Model.Size.Width > Container.Model.Size.Width)
            {
                offset = Container.Model.Size.Width - Model.Size.Width;
            }

            if (withAnimation)
            {
                float initialOffset = GetOffset();
                // Duration is proportional to the share of the container width travelled. Moving
                // 500 px in a 2000 px container gives 500 / 2000 × 1000 = 250.
                float duration = Math.Abs(initialOffset - offset) / (float)Container.Model.Size.Width * 1000;
                // Each interpolated value re-enters ScrollTo without animation, so every step is
                // clamped again and clears velocity.
                _scrollAnimator.LinearInterpolation(duration, initialOffset, offset, v => ScrollTo(v));
            }
            else
            {
                _container.Model.Position = new Vector2D(-offset, _container.Model.Position.Y);
            }

            // Clearing velocity stops leftover momentum from carrying the container past the
            // requested offset.
            _acceleration = Vector2D.Zero;
        }

        /// <summary>
        /// _touch holds the latest finger point from move events; _prevTouch is where Update last
        /// consumed it, so their difference is the movement for the frame.
        /// </summary>
        private Vector2D _touch;
        private Vector2D _prevTouch;

        /// <summary>
        /// _touched is true from touch-down to touch-up; _scrolling is true once the drag has
        /// passed ScrollThreshold in the current gesture.
        /// </summary>
        private bool _touched;
        private bool _scrolling;

        /// <summary>
        /// Event kinds are matched on their exact runtime type, so a subclass of these events falls
        /// through every branch.
        /// </summary>
        private void OnTouchHook(AbstractTouchEvent e)
        {
            if (e.GetType() == typeof(TouchEvent))
            {
                // A new press resets the scroll state, and both points start at the press
                // location, so the first frame's delta is zero.
                _touched = true;
                _scrolling = false;
                _touch = new Vector2D(e.Touch.Location.X, e.Touch.Location.Y);
                _prevTouch = _touch;
            }
            else if (e.GetType() == typeof(MoveEvent) && _touched)
            {
                var moveEvent = e as MoveEvent;
                _touch = new Vector2D(moveEvent.MoveTouch.Location.X, moveEvent.MoveTouch.Location.Y);

                if (!_scrolling)
                {
                    // Distance is measured from the original press point, not from the previous
                    // move. For example, offsets of 6 and 8 give 10 px.
                    int deltaX = moveEvent.MoveTouch.Location.X - moveEvent.Touch.Location.X;
                    int deltaY = moveEvent.MoveTouch.Location.Y - moveEvent.Touch.Location.Y;
                    float distance = (float)Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
                    _scrolling = distance >= Model.Size.Width * ScrollThreshold;

                    if (_scrolling)
                    {
                        // Children receive a move and an up event at int.MinValue on both axes,
                        // which ends their press away from any visible point. The hook is
                        // non-touchable only while these two events are sent.
                        _touchHook.IsTouchable = false;
                        SendEvent(new MoveEvent(moveEvent.Touch, new Touch(new Point(int.MinValue, int.MinValue), moveEvent.MoveTouch.Time)));
                        SendEvent(new UpEvent(moveEvent.Touch, new Touch(new Point(int.MinValue, int.MinValue), moveEvent.MoveTouch.Time)));
                        _touchHook.IsTouchable = true;
                    }
                }
            }
            else if (e.GetType() == typeof(UpEvent))
            {
                _touched = false;
                _scrolling = false;
            }

            // Events are accepted only during a scroll, so taps and short moves below the
            // threshold are left unaccepted.
            if (_scrolling)
            {
                e.Accept();
            }
        }

        /// <summary>
        /// The same 0.1 threshold decides when velocity (px/s) has stopped and when a position (px)
        /// counts as reaching an edge.
        /// </summary>
        private const float AccelEps = 0.1f;
        private const float TimeQuant = 1f / 60f;
        /// <summary>
        /// Frames with near-zero elapsed time are skipped; otherwise 1 / dt in Update would blow
        /// up.
        /// </summary>
        private const float DtEps = 1e-6f;
        /// <summary>
        /// Used as a velocity in pixels per second, not an acceleration: it is built from the frame
        /// delta × 1 / dt and integrated as pos += value × dt.
        /// </summary>
        private Vector2D _acceleration;

        /// <summary>
        /// True while momentum or springing may still move the container, or after its size
        /// changed; release-time simulation runs only while it is set.
        /// </summary>
        private bool _dirty;

        /// <summary>
        /// One explicit step toward t. For example, v = -50, t = 0, stiffness 6, dt = 1/60 gives
        /// -50 + 50 × 0.1 = -45.
        /// </summary>
        private float Spring(float v, float t, float stiffness, float dt)
        {
            float delta = t - v;
            return v + delta * dt * stiffness;
        }

        /// <summary>
        /// Returns 1 inside the bounds or when moving back toward them. Past an edge while moving
        /// further out, the factor falls linearly with overscroll: with Resistance 200, an
        /// overscroll of 50 gives 0.75, and 200 or more gives 0.
        /// </summary>
        private float CalculateResistance(float v, float direction, float min, float max)
        {
            float overscroll;
            if (v > max && direction > 0)
            {
                overscroll = v - max;
            }
            else if (v < min && direction < 0)
            {
                overscroll = min - v;
            }
            else
            {
                return 1.0f;
            }

            return (Resistance <= overscroll) ? 0.0f : (Resistance - overscroll) / Resistance;
        }

        /// <summary>
        /// Only a value outside the range from min to max is pulled toward the nearer bound; a
        /// value inside is returned unchanged.
        /// </summary>
        private float CalculateSpring(float v, float min, float max, float stiffness, float dt)
        {
            if (v > max)
            {
                return Spring(v, max, stiffness, dt);
            }
            else if (v < min)
            {
                return Spring(v, min, stiffness, dt);
            }
            else
            {
                return v;
            }
        }

        /// <summary>
        /// Advances one axis by one frame and returns whether it is still moving; pos and accel are
        /// updated in place.
        /// </summary>
        private bool Calculate(ref float pos, ref float accel, float min, float max, float dt)
        {
            float resistance = CalculateResistance(pos, accel, min, max);
            // Damping is a spring toward zero, using a range of 0 to 0, scaled by the resistance
            // factor, so momentum heading further out of bounds dies faster.
            accel = CalculateSpring(accel, 0.0f, 0.0f, Damping, dt) * resistance;
            pos = pos + accel * dt;

            // springMotion is how far the spring pulled the position back this frame; subtracting
            // it leaves pos equal to the sprung value.
            float v = CalculateSpring(pos, min, max, SpringStiffness, dt);
            float springMotion = pos - v;
            pos = pos - springMotion;

            // Once velocity is below 0.1, the axis snaps to the max edge (0) or to min when within
            // 0.1 of it, or stops when the spring barely moved it, which is always the case inside
            // bounds. Otherwise it keeps springing.
            if (Math.Abs(accel) < AccelEps)
            {
                if (Math.Abs(pos) < AccelEps)
                {
                    pos = 0.0f;
                    accel = 0.0f;
                    return false;
                }
                else if (Math.Abs(min - pos) < AccelEps)
                {
                    pos = min;
                    accel = 0.0f;
                    return false;
                }
                else if (Math.Abs(springMotion) < AccelEps)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Per frame, the size is refreshed and the hook's touchable area follows this widget's
        /// before any motion is computed.
        /// </summary>
        private void UpdateInternal(GameTime time)
        {
            UpdateContainerSize();

            _touchHook.TouchableArea = TouchableArea;

            float dt = (float)time.ElapsedTime.TotalSeconds;

            if (dt > DtEps)
            {
                Update(dt);
            }
        }

        private void Update(float dt)
        {
            // min is the widget size minus the container size, with the container never counted as
            // smaller than the widget, and max is 0. For example, an 800 px widget with 2000 px of
            // content lets X range from -1200 to 0.
            Vector2D position = _container.Model.Position;

            int cotainerWidth = _container.Model.Size.Width;
            if (cotainerWidth < Model.Size.Width)
            {
                cotainerWidth = Model.Size.Width;
            }

            int cotainerHeight = _container.Model.Size.Height;
            if (cotainerHeight < Model.Size.Height)
            {
                cotainerHeight = Model.Size.Height;
            }

            Vector2D min = new Vector2D(Model.Size.Width, Model.Size.Height) - new Vector2D(cotainerWidth, cotainerHeight);

            Vector2D max = new Vector2D(0.0f, 0.0f);

            // While pressed, the container follows the finger from the first move, even before the
            // threshold is reached. A disabled axis keeps a factor of 0 and does not move.
            if (_touched)
            {
                Vector2D direction = Vector2D.Zero;
                Vector2D delta = _touch - _prevTouch;

                _prevTouch = _touch;

                if (ScrollFlags.Horizontal == (ScrollDirection & ScrollFlags.Horizontal))
                {
                    direction.X = CalculateResistance(position.X, delta.X, min.X, max.X);
                }

                if (ScrollFlags.Vertical == (ScrollDirection & ScrollFlags.Vertical))
                {
                    direction.Y = CalculateResistance(position.Y, delta.Y, min.Y, max.Y);
                }

                _container.Model.Position += (delta * direction);

                float freq = 1.0f / dt;
                Vector2D accel = delta * direction * freq;

                // Velocity is averaged with the previous value. For example, a 10 px move at dt =
                // 1/60 gives 600 px/s, and averaged with 200 it gives 400.
                _acceleration = (_acceleration + accel) * 0.5f;
                _dirty = true;
            }
            else if (_dirty)
            {
                // The flag is cleared and then set again by any axis that reports it is still
                // moving, so simulation stops once every enabled axis has settled.
                _dirty = false;

                Vector2D p = position;

                if (ScrollFlags.Horizontal == (ScrollDirection & ScrollFlags.Horizontal))
                {
                    if (Calculate(ref p.X, ref _acceleration.X, min.X, max.X, dt))
                    {
                        _dirty = true;
                    }
                }

                if (ScrollFlags.Vertical == (ScrollDirection & ScrollFlags.Vertical))
                {
                    if (Calculate(ref p.Y, ref _acceleration.Y, min.Y, max.Y, dt))
                    {
                        _dirty = true;
                    }
                }

                // The position is written back only when it actually changed.
                bool modified = Math.Abs(position.X - p.X) > float.Epsilon || Math.Abs(position.Y - p.Y) > float.Epsilon;

                if (modified)
                {
                    _container.Model.Position = p;
                }
            }
        }

        /// <summary>
        /// Measures the children's bounding box, using position minus origin as each child's
        /// top-left. For example, children at x = 100 with width 50 and at x = 300 with width 100
        /// give a width of 400 - 100 = 300.
        /// </summary>
        private void UpdateContainerSize()
        {
            Vector2D min = new Vector2D(float.MaxValue, float.MaxValue);
            Vector2D max = Vector2D.Zero;

            for (int i = 0; i < _container.Components.All.Count; i++)
            {
                var sceneObject = _container.Components.All[i] as SceneObject;
                Vector2D childPos = sceneObject.Model.Position - sceneObject.Model.Origin;

                min.X = Math.Min(min.X, childPos.X);
                min.Y = Math.Min(min.Y, childPos.Y);

                max.X = Math.Max(max.X, childPos.X + sceneObject.Model.Size.Width);
                max.Y = Math.Max(max.Y, childPos.Y + sceneObject.Model.Size.Height);
            }

            // With no children, min is reset from float.MaxValue to zero, so the size becomes 0 ×
            // 0.
            if (_container.Components.All.Count == 0)
            {
                min = Vector2D.Zero;
            }

            int deltaX = (int)(max.X - min.X);
            int deltaY = (int)(max.Y - min.Y);
            Size newContainerSize = new Size(deltaX, deltaY);

            // A size change sets _dirty so that the release simulation springs the position back
            // into the new bounds.
            if (_container.Model.Size.Width != newContainerSize.Width || _container.Model.Size.Height != newContainerSize.Height)
            {
                _container.Model.Size = newContainerSize;
                _dirty = true;
            }
        }
    }
}
