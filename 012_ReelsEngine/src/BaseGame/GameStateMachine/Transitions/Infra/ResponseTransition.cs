/*
 * Base class for transitions that fire only on ResponseEvents whose response passes a subclass
 * test. Unlike RepostResponseTransition, it posts nothing after firing. When the event comes from
 * MakeRequest, PreviousResponse in a test is the response stored before the one being tested.
 */
using Evtero.Events;
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra
{
    public abstract class ResponseTransition<TResponse> : AbstractTransition, IResponseTransition<TResponse> where TResponse : SpinResponse
    {
        private readonly ResponseHolder<TResponse> _responseHolder;

        protected ResponseTransition(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
        {
            _responseHolder = responseHolder;
            TargetState = targetState;
        }

        public TResponse CurrentResponse
        {
            get { return _responseHolder.CurrentResponse; }
        }

        public TResponse PreviousResponse
        {
            get { return _responseHolder.PreviousResponse; }
        }

        protected override bool EventTest(Event e)
        {
            ResponseEvent<TResponse> re = e as ResponseEvent<TResponse>;
            // The as-cast yields null for other event types, which short-circuits to false without
            // calling ResponseEventTest.
            return re != null && ResponseEventTest(re);
        }

        protected abstract bool ResponseEventTest(ResponseEvent<TResponse> re);
	}
}
