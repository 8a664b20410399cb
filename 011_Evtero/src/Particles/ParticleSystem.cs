using System;

namespace Evtero.Particles
{
	/// <summary>
	/// Runs the emitter a <see cref="ParticleResource"/> describes. It emits MaxParticles / LifeSpan
	/// particles a second for Duration seconds (a negative Duration for ever), never more than
	/// MaxParticles alive at once; what could not be emitted for want of room is not made up later.
	/// </summary>
	/// <remarks>
	/// A particle starts at the source position, moved by the position variance, with the speed in
	/// the direction of the angle (degrees, 0 along x, 90 along y). Gravity, and the radial and
	/// tangential accelerations about the point it was emitted from, change its speed; over its life
	/// it goes from its start to its finish colour, size and rotation. Every start and finish value
	/// is varied by up to its variance either way, each particle on its own.
	/// </remarks>
	public class ParticleSystem : IParticleSystem
	{
		readonly ParticleResource resource;
		readonly Particle[] particles;
		readonly Random random = new Random();
		int count;
		// Seconds of emission not yet turned into particles, and seconds since the start.
		float emitTime;
		float elapsed;

		public ParticleSystem(ParticleResource resource)
		{
			this.resource = resource;
			particles = new Particle[Math.Max(resource.MaxParticles, 0)];
		}

		public int ParticleCount
		{
			get { return count; }
		}

		public Particle[] GetParticles()
		{
			return particles;
		}

		/// <summary>
		/// Ages and moves the particles by the frame's time, drops those whose life is over, then
		/// emits the particles due in that time.
		/// </summary>
		public void Update(GameTime time)
		{
			float dt = (float)time.ElapsedTime.TotalSeconds;
			for (int i = 0; i < count;)
			{
				particles[i].LifeTime -= dt;
				if (particles[i].LifeTime > 0f)
				{
					Advance(ref particles[i], dt);
					i++;
				}
				else
				{
					// The last particle takes the place of the dead one.
					particles[i] = particles[--count];
				}
			}

			// Only the part of the frame before the end of Duration emits.
			float span = resource.Duration < 0f ? dt : Math.Min(dt, resource.Duration - elapsed);
			elapsed += dt;
			if (span <= 0f || resource.LifeSpan <= 0f || particles.Length == 0)
				return;

			float interval = resource.LifeSpan / particles.Length;
			emitTime += span;
			while (emitTime >= interval)
			{
				emitTime -= interval;
				if (count < particles.Length)
					Emit();
			}
		}

		void Emit()
		{
			var r = resource;
			float life = Vary(r.LifeSpan, r.LifeSpanVariance);
			if (life <= 0f)
				return;

			var p = new Particle();
			p.LifeTime = life;
			p.EmitPosition = r.SourcePosition;
			p.Position = new Vector2D(Vary(0f, r.SourcePositionVariance.X), Vary(0f, r.SourcePositionVariance.Y));

			float angle = Vary(r.Angle, r.AngleVariance) * (float)Math.PI / 180f;
			float speed = Vary(r.Speed, r.SpeedVariance);
			p.Direction = new Vector2D((float)Math.Cos(angle) * speed, (float)Math.Sin(angle) * speed);
			p.RadialAccel = Vary(r.RadialAcceleration, r.RadialAccelVariance);
			p.TangentialAccel = Vary(r.TangentialAcceleration, r.TangentialAccelVariance);

			float startSize = Math.Max(0f, Vary(r.StartParticleSize, r.StartParticleSizeVariance));
			float finishSize = Math.Max(0f, Vary(r.FinishParticleSize, r.FinishParticleSizeVariance));
			p.Size = startSize;
			p.DeltaSize = (finishSize - startSize) / life;

			p.Rotate = Vary(r.RotationStart, r.RotationStartVariance);
			p.DeltaRotate = (Vary(r.RotationEnd, r.RotationEndVariance) - p.Rotate) / life;

			p.Color = Vary(r.StartColor, r.StartColorVariance);
			ColorF finish = Vary(r.FinishColor, r.FinishColorVariance);
			p.DeltaColor = new ColorF((finish.R - p.Color.R) / life, (finish.G - p.Color.G) / life,
				(finish.B - p.Color.B) / life, (finish.A - p.Color.A) / life);

			particles[count++] = p;
		}

		void Advance(ref Particle p, float dt)
		{
			// Radial acceleration pushes away from the point of emission, tangential acceleration
			// turns about it; neither acts on a particle still at that point.
			float distance = Math.Max(0.01f, (float)Math.Sqrt(p.Position.X * p.Position.X + p.Position.Y * p.Position.Y));
			Vector2D radial = p.Position / distance;
			Vector2D tangential = new Vector2D(-radial.Y, radial.X);
			p.Direction += (resource.Gravity + radial * p.RadialAccel + tangential * p.TangentialAccel) * dt;
			p.Position += p.Direction * dt;

			p.Size += p.DeltaSize * dt;
			p.Rotate += p.DeltaRotate * dt;
			p.Color = new ColorF(p.Color.R + p.DeltaColor.R * dt, p.Color.G + p.DeltaColor.G * dt,
				p.Color.B + p.DeltaColor.B * dt, p.Color.A + p.DeltaColor.A * dt);
			p.Frame += p.FrameSpeed * dt;
		}

		float Vary(float value, float variance)
		{
			return value + variance * (float)(random.NextDouble() * 2.0 - 1.0);
		}

		ColorF Vary(ColorF value, ColorF variance)
		{
			return new ColorF(Vary(value.R, variance.R), Vary(value.G, variance.G), Vary(value.B, variance.B), Vary(value.A, variance.A));
		}
	}
}
