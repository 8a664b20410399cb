/*
 * Estimates the area under a VelocityInterpolation's Y value by running it to completion in fixed
 * steps. Results are cached by an InterpolationPair built from the interpolator and the step.
 */
using System.Collections.Generic;

using ReelsEngine.Components;

namespace ReelsEngine
{
    public class IntegrationHelper
    {
        private Dictionary<InterpolationPair, float> integrationCache;
        
        public IntegrationHelper()
        {
            integrationCache = new Dictionary<InterpolationPair, float>();
        }

        public float Integrate(VelocityInterpolation interpolator, float step)
        {
            float result;
            InterpolationPair pair = new InterpolationPair(interpolator, step);

            // A cache hit returns at once, so the interpolator is not stepped again.
            if (!integrationCache.TryGetValue(pair, out result)) {
                result = IntegrateInternal(interpolator, step);
                integrationCache.Add(pair, result);                
            }

            return result;
        }

        private float IntegrateInternal(VelocityInterpolation interpolator, float step)
        {
            float result = 0.0f;

            // This runs the passed interpolator until it reports done, and it gives 0 if the
            // interpolator is already done. For example, Y values 1, 2, 3 with step 0.5 give 6 *
            // 0.5 = 3.
            while (!interpolator.IsDone) {
                interpolator.Step(step);
                result += interpolator.Value.Y;
            }

            return result * step;
        }
    }
}
