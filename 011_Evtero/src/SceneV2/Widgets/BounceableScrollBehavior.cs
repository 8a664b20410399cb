/*
 * Drives a scroll view with rubber-band edges: a drag moves the content, and past an edge each
 * step is slowed by a resistance factor. After release, a per-frame deceleration lets the speed
 * decay and springs the position back inside the bounds. Positions are kept negated, so currPos
 * runs from GetDelta() (zero or negative) up to 0, and every OnChangePosition call receives the
 * flipped, positive offset. While a finger is down, the frame pulse halves the accumulated speed
 * each frame and records the frame time that Move uses to turn a drag step into speed. SetParams
 * must run before Move or Up, because the bounds come from the sizes it stores.
 */
using System;
using Evtero.Actions;

namespace Evtero.SceneV2.Widgets
{
	public class BounceableScrollBehavior: ScrollBehavior
	{
		private const float AccelEps = 0.1f;
		
		public BounceableScrollBehavior (IFramePulse pulse):base()
		{
			activator = new ActionActivator (pulse);
			SpringStiffness = 6;
			Damping = 2f;
			Resistance = 200;
			ScrollThreshold = 0.01f;

			// The pulse is subscribed through WeakEventHandler, which is given this instance and a
			// lambda that removes the handler from the pulse.
			pulse.FramePulsate += (Action<GameTime>)WeakEventHandler.Make<IFramePulse, BounceableScrollBehavior, GameTime>(
				pulse, this, 
				(c, p) => 
					{
						c.Update(p);
					},
				(s, e) => s.FramePulsate -= e);
			ScrollFunction = (v1, v2, amount) => Vector2D.LinearInterpolation(v1, v2, amount);
		}
		
		public float SpringStiffness { get; set; }
		public float Damping { get; set; }
		public float Resistance { get; set; }
		public float ScrollThreshold { get; set; }
		public Func<Vector2D, Vector2D, float, Vector2D> ScrollFunction { get; set; }

		public override void Down (Vector2D position)
		{
			StopScrollAnimation ();
			m_acceleration = Vector2D.Zero;
			m_touched = true;
		}
		public override void Move (Vector2D position, float dx, float dy, float touchDt, bool animated)
		{
			if (animated) 
			{
				// Animated moves skip bouncing: the target offset is clamped to 0..MaxXOffset and
				// interpolated from the current offset over ANIM_DURATION.
				var newx = -position.X - dx;
				newx = MathHelper.Clamp (newx, 0, MaxXOffset);
				
				var newy = -position.Y - dy;
				newy = MathHelper.Clamp (newy, 0, MaxYOffset);
				
				var action = ScrollAction (ANIM_DURATION, new Vector2D (-position.X, -position.Y), new Vector2D (newx, newy));				
				StartScrollAnimation (action);
				return;
			}
			
			// This is the lower bound for the negated position: for a 300-wide view over 500-wide
			// content, delta.X is -200, so X may rest between -200 and 0.
			var delta = GetDelta ();
			
			// An axis that isn't scrollable keeps a zero factor, so its drag step is multiplied
			// away and it doesn't move.
			Vector2D resist = Vector2D.Zero;
			if (HorizontalScrolled) 
			{
				resist.X = this.CalculateResistance (position.X, dx, delta.X, 0);
			}
			
			if (VerticalScrolled) 
			{
				resist.Y = this.CalculateResistance (position.Y, dy, delta.Y, 0);
			}

			var d = new Vector2D (dx, dy);

			var newPosition = position + d * resist;
			OnChangePosition (new Vector2D (-newPosition.X, -newPosition.Y));
			currPos = new Vector2D (newPosition.X, newPosition.Y);
			
			// Turns the step into speed per second, using the last frame time in milliseconds
			// floored at 1; a 5-unit step with a 16 ms frame gives 5 * 1000 / 16 = 312.5.
			var div = 1000 / Math.Max (frameDt, 1);
			var accel = d * resist * div;
			m_acceleration += accel;
		}
		public override void Up (Vector2D position, float dx, float dy, float dt)
		{
			m_touched = false;
			
			// Decelerate is called each frame until it reports that both axes have settled.
			var smooth = new ConditionalFuncAction (Decelerate);
			StartScrollAnimation (smooth);
		}
		public override void SetParams (Size scrollSize, Size contentSize)
		{
			this.scrollSize = scrollSize;
			this.contentSize = contentSize;

			HorizontalScrolled = contentSize.Width > scrollSize.Width;
			VerticalScrolled = contentSize.Height > scrollSize.Height;

			MaxXOffset = HorizontalScrolled ? contentSize.Width - scrollSize.Width : 0;
			MaxYOffset = VerticalScrolled ? contentSize.Height - scrollSize.Height : 0;

			// An axis that stops being scrollable snaps back to its origin.
			if(!HorizontalScrolled)
			{
				currPos.X = 0;
			}
			if(!VerticalScrolled)
			{
				currPos.Y = 0;
			}
		}
		
		private Vector2D GetDelta()
		{
			// Content smaller than the view counts as the view's size, so the delta is never
			// positive.
			var tw = contentSize.Width < scrollSize.Width ? scrollSize.Width : contentSize.Width;
			var th = contentSize.Height < scrollSize.Height ? scrollSize.Height : contentSize.Height;
			
			return new Vector2D (scrollSize.Width, scrollSize.Height) - 
				new Vector2D (tw, th);
		}		

		/// <summary>
		/// Returns 1 unless v is past a bound and direction pushes it further out. In that case the
		/// factor falls linearly with the overshoot: with Resistance 200 and v 50 past max, it is
		/// (200 - 50) / 200 = 0.75, and it reaches 0 at 200 or more.
		/// </summary>
		private float CalculateResistance(float v, float direction, float min, float max)
		{
			float over;
			
			if(v > max && direction > 0)
			{
				over = v - max;
			}
			else if(v < min && direction < 0)
			{
				over = min - v;
			}
			else
			{
				return 1;
			}
			
			return Resistance <= over ? 
				0 : (Resistance - over) / Resistance;
		}	
		
		/// <summary>
		/// One deceleration step on one axis, with dt in seconds. The speed is pulled toward zero
		/// by Damping * dt of itself (1000 at dt 0.016 becomes 968), scaled by the edge resistance
		/// and added to pos. Then pos is pulled back toward a crossed bound by SpringStiffness * dt
		/// of the gap. Returns false once the speed is under AccelEps and pos has reached 0,
		/// reached min, or barely moved under the spring; snapping to 0 or min also zeroes the
		/// speed.
		/// </summary>
		private bool Calculate(ref float pos, ref float accel, float min, float max, float dt)
		{
			float resist = CalculateResistance (pos, accel, min, max);
			
			accel = Spring (accel, 0, Damping, dt) * resist;
			pos += accel * dt;
			float over = pos - this.CalculateSpring (pos, min, max, SpringStiffness, dt);
			pos -= over;
			
			if(Math.Abs(accel) < AccelEps)
			{
				if(Math.Abs(pos) < AccelEps)
				{
					pos = 0;
					accel = 0;
					return false;
				}
				else if(Math.Abs(min - pos) < AccelEps)
				{
					pos = min;
					accel = 0;
					return false;
				}
				if(Math.Abs(over) < AccelEps)
				{
					return false;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Moves v a fraction dt * stiffness of the way toward t.
		/// </summary>
		private float Spring(float v, float t, float stiffness, float dt)
		{
			var dif = t - v;
			return v + dif * dt * stiffness;
		}
		
		/// <summary>
		/// Leaves v unchanged inside min..max and springs it toward whichever bound it has crossed.
		/// </summary>
		private float CalculateSpring(float v, float min, float max, float stiffness, float dt)
		{
			if(v > max)
			{
				return Spring (v, max, stiffness, dt);
			}
			
			if(v < min)
			{
				return Spring (v, min, stiffness, dt);
			}
			
			return v;
		}
		
		/// <summary>
		/// The frame time is floored at 1 ms and passed to Calculate in seconds; listeners hear of
		/// a change only when the position actually moved.
		/// </summary>
		private bool Decelerate(float et, float dt)
		{		
			var p = currPos;
			var d = GetDelta ();
			dt = Math.Max (dt, 1);
			
			bool hres = false;
			if(HorizontalScrolled)
			{
				hres = Calculate(ref p.X, ref m_acceleration.X, d.X, 0, dt / 1000.0f);
			}
			
			bool vres = false;
			if(VerticalScrolled)
			{
				vres = Calculate(ref p.Y, ref m_acceleration.Y, d.Y, 0, dt / 1000.0f);
			}
			
			if(currPos.X != p.X || currPos.Y != p.Y)
			{
				currPos = new Vector2D (p.X, p.Y);
				OnChangePosition (currPos * -1);
			}
			
			return !(hres || vres);
		}
		
		/// <summary>
		/// Runs every frame but acts only while touched: it keeps the frame time for Move and
		/// halves the speed, so a drag that pauses before release leaves little momentum.
		/// </summary>
		private void Update(GameTime time)
		{
			if(m_touched)
			{
				frameDt = (float)time.ElapsedTime.TotalMilliseconds;
				m_acceleration *= 0.5f;
			}
		}
		
		private AbstractIntervalAction ScrollAction(float duration, Vector2D p1, Vector2D p2)
		{	
			var a = new InterpolateAction<Vector2D> ().WithParameters (duration, p1, p2, ScrollFunction);
			a.ValueChange += (p) => 
				{
					OnChangePosition (p);
				};
			return a;
		}
		
		/// <summary>
		/// Any running animation is stopped first, so only one runs on the shared activator at a
		/// time; a finished action reports through OnScrollFinished.
		/// </summary>
		private void StartScrollAnimation(AbstractIntervalAction action)
		{
			StopScrollAnimation ();
			if (action != null) 
			{		
				action.Done += () => OnScrollFinished ();
				activator.Action = action;
				activator.Start ();
			}
		}
		
		private void StopScrollAnimation()
		{
			if (activator.Action != null && !activator.Action.IsDone) 
			{
				activator.Stop ();
				activator.Action = null;
			}
		}
		
		private bool HorizontalScrolled { get; set; }
		private bool VerticalScrolled { get; set; }
		private int MaxXOffset { get; set; }
		private int MaxYOffset { get; set; }
		
		private Size scrollSize;
		private Size contentSize;
		
		private float frameDt;
		private ActionActivator activator;
		private static float ANIM_DURATION = 330;
		private Vector2D m_acceleration;
		private bool m_touched;
		
		private Vector2D currPos;
	}
}
