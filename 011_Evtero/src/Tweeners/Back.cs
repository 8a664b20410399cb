namespace Evtero.Tweeners
{
    /// <summary>
    /// Easing that overshoots: over time 0..1 it first backs off below start, then goes past
    /// start + dx and comes back to it.
    /// </summary>
    public static class Back
    {
        // The usual overshoot of 1.70158 (10 % back), scaled for the in-out halves.
        private const float Overshoot = 1.70158f * 1.525f;

        public static float EaseInOut(float time, float start, float dx)
        {
            time *= 2;
            if (time < 1)
                return dx / 2 * (time * time * ((Overshoot + 1) * time - Overshoot)) + start;
            time -= 2;
            return dx / 2 * (time * time * ((Overshoot + 1) * time + Overshoot) + 2) + start;
        }
    }
}
