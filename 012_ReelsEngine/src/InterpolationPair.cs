/*
 * Pairs a velocity interpolator with a step and gives the pair value equality, so matching
 * interpolators and exactly equal steps make equal pairs.
 */
using System;
using ReelsEngine.Components;

namespace ReelsEngine
{
	class InterpolationPair : IEquatable<InterpolationPair>
	{
		public VelocityInterpolation Interpolator;
		public float Step;

		public InterpolationPair(VelocityInterpolation interpolator, float step)
		{
			Interpolator = interpolator;
			Step = step;
		}

		public bool Equals(InterpolationPair obj)
		{
			return obj != null && Interpolator.Equals(obj.Interpolator) && Step == obj.Step;
		}

		public override bool Equals(object obj)
		{
			// Any object that is not an InterpolationPair becomes null here and compares unequal.
			return Equals(obj as InterpolationPair);
		}

		public override int GetHashCode()
		{
			// Equal steps scale to the same integer, so equal pairs hash alike; for example, step
			// 0.25 adds 2500, ORed with the interpolator hash shifted left four bits.
			return (Interpolator.GetHashCode() << 4) | ((int)(Step*10000));
		}
	}
}
