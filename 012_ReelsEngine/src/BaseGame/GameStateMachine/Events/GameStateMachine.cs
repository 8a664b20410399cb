/*
 * Declares the events fed to the game state machine, namely a typed wrapper around a spin response
 * and empty marker events for spin, auto spin and stop, plus an empty abstract base for state
 * machines.
 */
using ReelsEngine.BaseGame.ReelNetAPI;
using Evtero.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Events
{
    /// <summary>
    /// The constraint limits TResponse to SpinResponse or a subclass, and the response is set once
    /// and then exposed read-only.
    /// </summary>
    public class ResponseEvent<TResponse> : Event
                                            where TResponse : SpinResponse
    {
        private readonly TResponse _response;

        public ResponseEvent(TResponse response)
        {
            _response = response;
        }

        public TResponse Response
        {
            get { return _response; }
        }
    }

    public class SpinEvent : Event { }

    public class AutoSpinEvent : Event { }

    public class StopEvent : Event { }
}

namespace ReelsEngine.BaseGame.GameStateMachine
{
    public abstract class AbstractGameStateMachine
    {
        protected AbstractGameStateMachine()
        {
        }
    }
}
