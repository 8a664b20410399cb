/*
 * Base class for transitions that test a ResponseEvent and then, once the transition finishes,
 * post a follow-up event, so the target state's transitions can act without a new request. By
 * default the follow-up is a ResponseEvent built from the shared holder's CurrentResponse;
 * subclasses may override RepostEvent to post something else, such as a SpinEvent.
 */
using Evtero.Events;
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra
{
    public abstract class RepostResponseTransition<TResponse> : RepostTransition, IResponseTransition<TResponse>
        where TResponse : SpinResponse
    {
        private readonly ResponseHolder<TResponse> _responseHolder;

        protected RepostResponseTransition(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState)
        {
            _responseHolder = responseHolder;
        }

        public TResponse CurrentResponse
        {
            get { return _responseHolder.CurrentResponse; }
        }

        public TResponse PreviousResponse
        {
            get { return _responseHolder.PreviousResponse; }
        }

        protected override void RepostEvent()
        {
            // The event carries whatever the holder holds when the transition finishes, which may
            // be null.
            StateMachine.PostEvent(new ResponseEvent<TResponse>(CurrentResponse));
        }

        protected override bool EventTest(Event e)
        {
            ResponseEvent<TResponse> re = e as ResponseEvent<TResponse>;
            // Other event types, and ResponseEvents with a different type argument, fail the cast
            // and return false before the subclass test runs.
            return re != null && ResponseEventTest(re);
        }

        protected abstract bool ResponseEventTest(ResponseEvent<TResponse> re);
    }
}
