namespace MinigameEngine.Infrastructure.Executor.Extensions
{
    using System;
    using Evtero;
    using Evtero.Actions;

    public static class ActionExtensions
    {
        /// <summary>
        /// Sets the blend of a vector interpolation held as an interval action. Any other action
        /// throws InvalidCastException.
        /// </summary>
        public static AbstractIntervalAction WithInterpolateFunction(this AbstractIntervalAction action, Func<Vector2D, Vector2D, float, Vector2D> func)
        {
            return ((InterpolateAction<Vector2D>)action).WithInterpolateFunction(func);
        }
    }
}
