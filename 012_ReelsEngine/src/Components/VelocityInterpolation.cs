using System;
using Evtero;
using Evtero.Actions;

namespace ReelsEngine.Components
{
	/// <summary>
	/// A velocity going from a start to an end value over a duration counted in the steps the
	/// systems make (one a frame). It runs from WithParameters on, its Value the start value until
	/// the first step. Two interpolations are equal when their parameters are, however far they
	/// have run, so an integration of one can be kept for the other.
	/// </summary>
	public class VelocityInterpolation : InterpolateAction<Vector2D>, IEquatable<VelocityInterpolation>
	{
		public new VelocityInterpolation WithParameters(float duration, Vector2D start, Vector2D end, Func<Vector2D, Vector2D, float, Vector2D> intFunc)
		{
			base.WithParameters(duration, start, end, intFunc);
			Begin();
			return this;
		}

		public new VelocityInterpolation WithTimeFunction(Func<float, float, float, float> func)
		{
			base.WithTimeFunction(func);
			return this;
		}

		public bool Equals(VelocityInterpolation other)
		{
			return other != null && Duration == other.Duration && StartValue.Equals(other.StartValue)
				&& EndValue.Equals(other.EndValue) && Equals(InterpolateFunction, other.InterpolateFunction)
				&& Equals(TimeFunction, other.TimeFunction);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as VelocityInterpolation);
		}

		public override int GetHashCode()
		{
			return Duration.GetHashCode() ^ (StartValue.GetHashCode() * 31) ^ (EndValue.GetHashCode() * 17)
				^ (TimeFunction != null ? TimeFunction.GetHashCode() : 0);
		}
	}
}
