/*
 * Wraps the reward component so each dispatched event goes first to the C# OnEvent subscribers and
 * then to the base dispatch.
 */
using Com.Galsazo.Events;
using Com.Galsazo.One.Reward;

namespace BrivaRix.Android
{
	public class AndroidOneRewardWidget : OneReward
	{
		#region EventManager
		private System.Action<Event> _onEvent = p => {};
		public override void DispatchEvent(Event p0)
		{
			_onEvent(p0);
			base.DispatchEvent(p0);
		}

		public event System.Action<Event> OnEvent
		{
			add { _onEvent = (System.Action<Event>) System.Delegate.Combine( _onEvent, value ); }
			remove { _onEvent = (System.Action<Event>) System.Delegate.Remove( _onEvent, value ); }
		}
		#endregion EventManager
	}
}
