namespace Evtero.Particles
{
	/// <summary>
	/// The settings of a particle emitter: each value with the variance a particle may differ
	/// from it by, either way. Angles are in degrees, times in seconds, Duration -1 emits
	/// forever. The blend factors are OpenGL's numbers.
	/// </summary>
	public class ParticleResource
	{
		public string TextureName;

		public Vector2D SourcePosition;
		public Vector2D SourcePositionVariance;

		public float Speed;
		public float SpeedVariance;

		public float LifeSpan;
		public float LifeSpanVariance;

		public float Angle;
		public float AngleVariance;

		public Vector2D Gravity;

		public float RadialAcceleration;
		public float RadialAccelVariance;

		public float TangentialAcceleration;
		public float TangentialAccelVariance;

		public ColorF StartColor;
		public ColorF StartColorVariance;

		public ColorF FinishColor;
		public ColorF FinishColorVariance;

		public int MaxParticles;

		public float StartParticleSize;
		public float StartParticleSizeVariance;

		public float FinishParticleSize;
		public float FinishParticleSizeVariance;

		public float Duration;

		public int BlendFuncSource;
		public int BlendFuncDestination;

		public float RotationStart;
		public float RotationStartVariance;

		public float RotationEnd;
		public float RotationEndVariance;
	}
}
