using System;

namespace Evtero.Tweeners
{
    /// <summary>
    /// Sinusoidal easing over time 0..1, from start to start + dx.
    /// </summary>
    public static class Sine
    {
        public static float EaseOut(float time, float start, float dx)
        {
            return dx * (float)Math.Sin(time * Math.PI / 2) + start;
        }
    }
}
