/*
 * Asks the requestor for a spin result, stores it in the shared ResponseHolder and posts it to the
 * state machine as a ResponseEvent. Entering runs the base hook and the entering event at once.
 * The entered hook and event wait until the awaited request completes.
 */
using Evtero;
using Evtero.Events;
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.GameStateMachine.States
{
    public class MakeRequest<TResponse> : State, IResponseState<TResponse> where TResponse : SpinResponse
    {
        private readonly ISpinRequestor<TResponse> _requestor;
        private readonly ResponseHolder<TResponse> _responseHolder;

        /// <summary>
        /// Each handler starts as an empty lambda, so it can be invoked with no null check when
        /// nobody has subscribed.
        /// </summary>
        private StateParamedAction<TResponse> _entering = (param0, param1) => { };
        private StateParamedAction<TResponse> _entered = (param0, param1) => { };
        private StateParamedAction<TResponse> _exited = (param0, param1) => { };

        public event StateParamedAction<TResponse> ParamedEntering
        {
            add { _entering += value; }
            remove { _entering -= value; }
        }

        public event StateParamedAction<TResponse> ParamedEntered
        {
            add { _entered += value; }
            remove { _entered -= value; }
        }

        public event StateParamedAction<TResponse> ParamedExited
        {
            add { _exited += value; }
            remove { _exited -= value; }
        }

        public MakeRequest(State parent, ISpinRequestor<TResponse> requestor, ResponseHolder<TResponse> responseHolder,
            string id) : base(parent)
        {
            _requestor = requestor;
            _responseHolder = responseHolder;

            Id = id;
        }

        public TResponse CurrentResponse
        {
            get { return _responseHolder.CurrentResponse; }
        }

        public TResponse PreviousResponse
        {
            get { return _responseHolder.PreviousResponse; }
        }

        private async void DoRequest(Event e)
        {
            TResponse response = await _requestor.DoRequest();

            // Shift first, then store: after requests returning A then B, PreviousResponse is A
            // and CurrentResponse is B. A null result is stored the same way.
            _responseHolder.PreviousResponse = _responseHolder.CurrentResponse;
            _responseHolder.CurrentResponse = response;

            // Base entry and the entered event run only here, after the await, so listeners see
            // the new response; OnEntered itself returns before the request finishes.
            base.OnEntered(e);
            _entered(CurrentResponse, PreviousResponse);
            // A null response is kept in the holder but no ResponseEvent is posted for transitions
            // to test.
            if (response != null)
            {
                StateMachine.PostEvent(new ResponseEvent<TResponse>(response));
            }
        }

        protected override void OnEntered(Event e)
        {
            DoRequest(e);
        }

        protected override void OnEntering(Event e)
        {
            base.OnEntering(e);
            _entering(CurrentResponse, PreviousResponse);
        }

        protected override void OnExit(Event e)
        {
            base.OnExit(e);
            _exited(CurrentResponse, PreviousResponse);
        }
    }
}
