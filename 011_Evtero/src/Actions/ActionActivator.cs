/*
 * Drives an action from a frame pulse. Start begins the action and subscribes a weak handler, and
 * each pulse steps the action by the elapsed milliseconds. The handler is removed when the action
 * reports done, on Stop, or when the action is replaced.
 */
#region Using Statements

using System;

#endregion

namespace Evtero.Actions
{
	public class ActionActivator
	{
		AbstractAction									action;

		IFramePulse 									pulse;

		bool												started;
		bool												firstUpdate;

		/// <summary>
		/// Kept so that Stop removes the same handler instance that Start added.
		/// </summary>
		WeakEventHandler<IFramePulse,ActionActivator,GameTime>	eventHandler;

		public ActionActivator(IFramePulse pulse)
                               : this(pulse, null)
		{
		}

		public ActionActivator(IFramePulse pulse, AbstractAction action)
		{
            this.pulse = pulse;
			this.action = action;
		}

		public AbstractAction Action
		{
			get { return action; }
			set 
			{ 
				// Stopping first detaches the pulse handler so the old action is not stepped after
				// the swap; the new action is not begun until Start is called.
				Stop();
				action = value; 
			}
		}

        public void Start()
        {
            if(!started  &&  action != null)
            {
                action.Begin();

                // The handler forwards each pulse to OnUpdate on this activator and is given a
                // lambda that unsubscribes it from the pulse.
                this.eventHandler = WeakEventHandler.Make<IFramePulse, ActionActivator, GameTime>(pulse, this,
                                                           (c,p)=>c.OnUpdate(p),
                                                           (s,e)=>s.FramePulsate-=e);
                pulse.FramePulsate += this.eventHandler;
                firstUpdate = true;
                started = true;
            }
        }

        public bool Started
        {
            get { return started; }
        }

		public bool Pause
		{ get; set; }

        public void Stop()
        {
            if(started)
            {
                pulse.FramePulsate -= this.eventHandler;
                started = false;
            }
        }

		public void End()
		{
			// Unlike Stop, this tells the action it has ended before detaching from the pulse.
			action.End();
            Stop();
		}

        protected void OnUpdate(GameTime gametime)
        {
            if(started  &&  !Pause)
            {
                float elapsedMillis = 0;

                // The first step after Start passes 0 ms, so the frame time reported with the
                // first pulse is not charged to the action. Later steps pass that frame's
                // ElapsedTime.
                if(firstUpdate)
                {
                    firstUpdate = false;
                }
                else
                    elapsedMillis = (float)gametime.ElapsedTime.TotalMilliseconds;

                action.Step(elapsedMillis);

                if(action.IsDone)
                    Stop();
            }
        }
    }
}
