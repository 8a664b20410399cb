namespace Evtero.Actions
{
    /// <summary>
    /// Time functions for InterpolateAction: time runs over 0..1 and the result goes from start
    /// to start + dx.
    /// </summary>
    public static class Tweeners
    {
        public static float LinearOnUnitInterval(float time, float start, float dx)
        {
            return dx * time + start;
        }

        public static class Quad
        {
            public static float EaseOutOnUnitInterval(float time, float start, float dx)
            {
                return global::Evtero.Tweeners.Quad.EaseOutOnUnitInterval(time, start, dx);
            }
        }
    }
}
