/*
 * Tweens a value of type T from StartValue to EndValue over Duration and raises ValueChange as it
 * moves. Update turns elapsed time into a 0..1 fraction, passes it through TimeFunction and then
 * InterpolateFunction, and does nothing while InterpolateFunction is null. Begin and End set the
 * value to the start and the end and raise ValueChange each time, so subscribers see both
 * endpoints. The With methods return the same instance so setup can be chained.
 */
using System;
using System.Linq;

namespace Evtero.Actions
{
    public class InterpolateAction<T> : AbstractIntervalAction
        where T:IEquatable<T>
    {
        public event Action<T> ValueChange;

        /// <summary>
        /// Eases the 0..1 fraction; Update calls it with (fraction, 0, 1), and the default returns
        /// the fraction unchanged.
        /// </summary>
        public Func<float,float, float, float> TimeFunction;
        public Func<T, T, float, T> InterpolateFunction;

        public T StartValue;
        public T EndValue;

        protected T value = default(T);

        public InterpolateAction()
        {
            TimeFunction = DefaultTimeFunction;
        }

        protected float DefaultTimeFunction(float time, float start, float dx)
        {
            return time;
        }

        public override void Begin()
        {
            base.Begin();
            value = StartValue;

            if (ValueChange != null)
                ValueChange(value);
        }

        public override void End()
        {
            value = EndValue;

            if (ValueChange != null)
                ValueChange(value);

            base.End();
        }

        public InterpolateAction<T> WithParameters(float duration, T start, T end, Func<T, T, float, T> intFunc)
        {
            WithDuration(duration);
            WithValues(start, end);
            InterpolateFunction = intFunc;
            return this;
        }

        public InterpolateAction<T> WithValues(T start, T end)
        {
            StartValue = start;
            EndValue = end;
            return this;
        }

        public InterpolateAction<T> WithTimeFunction(Func<float, float, float, float> func)
        {
            TimeFunction = func;
            return this;
        }

        public InterpolateAction<T> WithInterpolateFunction(Func<T, T, float, T> func)
        {
            InterpolateFunction = func;
            return this;
        }

        public T Value
        {
            get
            {
                return value;
            }
            // Raises ValueChange only when the new value differs by IEquatable Equals, so repeated
            // identical frames stay silent.
            protected set
            {
                if (!this.value.Equals(value))
                {
                    this.value = value;
                    if (ValueChange != null)
                        ValueChange(this.value);
                }
            }
        }

        protected override void Update(float elapsedtime, float lastupdatetime)
        {
            if (InterpolateFunction != null)
            {
                // Fraction of the duration elapsed, clamped to 1; a Duration of zero or less jumps
                // straight to 1. Example: Duration 2 and elapsed 0.5 give 0.25; elapsed 3 gives 1.
                float duration = 1;

                if (Duration > 0)
                    duration = Math.Min(1, elapsedtime / this.Duration);

                var e = TimeFunction(duration, 0, 1);
                Value = InterpolateFunction(StartValue, EndValue, e);
            }
        }
    }
}
