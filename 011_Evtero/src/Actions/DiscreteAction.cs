/*
 * Holds a value that Begin resets to StartValue and announces through ValueChange. The Value
 * setter raises the event only when the new value differs, and Update does nothing, so the action
 * just lasts Duration.
 */
using System;
namespace Evtero.Actions
{
	public class DiscreteAction<T> : AbstractIntervalAction where T : IEquatable<T>
	{
		public DiscreteAction ()
		{
		}

		public override void Begin()
		{
			base.Begin ();
			value = StartValue;
			if (ValueChange != null) {
				// This fires even when StartValue equals the previous value, unlike the Value
				// setter.
				ValueChange.Invoke (value);
			}
		}

		public DiscreteAction<T> WithParameters (float duration, T value)
		{
			WithDuration (duration);
			WithValue (value);
			return this;
		}
		
		public DiscreteAction<T> WithValue (T start)
		{
			StartValue = start;
			return this;
		}
		
		public T StartValue {
			get;
			set;
		}

		public T Value
		{
			get {
				return value;
			}
			protected set {
				if (!this.value.Equals (value))
				{
					this.value = value;
					if (ValueChange != null) {
						ValueChange.Invoke (this.value);
					}
				}
			}
		}

		public event Action<T> ValueChange;
		protected T value = default(T);

		protected override void Update (float elapsedtime, float lastupdatetime)
		{
		}
	}
}
