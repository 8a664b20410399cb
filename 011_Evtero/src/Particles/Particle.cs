namespace Evtero.Particles
{
	/// <summary>
	/// Represents particle state.
	/// </summary>
	public struct Particle
	{
		/// <summary>
		/// Gets or sets the particle emitter location.
		/// </summary>
		public Vector2D EmitPosition;

		/// <summary>
		/// Gets or sets the particle position relative to the <see cref="EmitPosition"/>
		/// particle emitter position. The absolute position of the particle is
		/// (<see cref="EmitPosition"/>.X + <see cref="Position"/>.X,
		/// <see cref="EmitPosition"/>.Y + <see cref="Position"/>.Y).
		/// </summary>
		public Vector2D Position;

		/// <summary>
		/// Gets or sets the direction of the particle move.
		/// </summary>
		public Vector2D Direction;

		/// <summary>
		/// Gets or sets the particle rotation angle, in degrees.
		/// </summary>
		public float Rotate;

		/// <summary>
		/// Gets or sets the particle rotation angle change, in degrees per second.
		/// </summary>
		public float DeltaRotate;

		/// <summary>
		/// Gets or sets the particle color.
		/// </summary>
		public ColorF Color;

		/// <summary>
		/// Gets or sets the particle color change speed, in color points per second.
		/// </summary>
		public ColorF DeltaColor;

		/// <summary>
		/// Gets or sets the radial acceleration of the particle.
		/// </summary>
		public float RadialAccel;

		/// <summary>
		/// Gets or sets the tangential acceleration of the particle.
		/// </summary>
		public float TangentialAccel;

		/// <summary>
		/// Gets or sets the particle size.
		/// </summary>
		public float Size;

		/// <summary>
		/// Gets or sets the particle size change speed.
		/// </summary>
		public float DeltaSize;

		/// <summary>
		/// Gets or sets the particle life time remaining, in seconds.
		/// </summary>
		public float LifeTime;

		/// <summary>
		/// Gets or sets the particle animation frame.
		/// </summary>
		public float Frame;

		/// <summary>
		/// Gets or sets the particle animation speed, frames per second.
		/// </summary>
		public float FrameSpeed;
	}
}
