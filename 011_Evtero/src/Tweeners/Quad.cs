namespace Evtero.Tweeners
{
    /// <summary>
    /// Quadratic easing, as time functions of InterpolateAction: time runs over 0..1 and the
    /// result goes from start to start + dx.
    /// </summary>
    public static class Quad
    {
        public static float EaseInOnUnitInterval(float time, float start, float dx)
        {
            return dx * time * time + start;
        }

        public static float EaseOutOnUnitInterval(float time, float start, float dx)
        {
            return -dx * time * (time - 2) + start;
        }
    }
}
