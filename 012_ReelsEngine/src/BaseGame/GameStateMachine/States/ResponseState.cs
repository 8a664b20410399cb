/*
 * A state that reads the shared ResponseHolder and passes its current and previous responses to
 * its parameterized entering, entered and exited events, each after the matching base hook. It
 * makes no request itself; it only reads what the holder holds when each hook runs.
 */
using Evtero;
using Evtero.Events;
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.GameStateMachine.States
{
    public class ResponseState<TResponse> : State, IResponseState<TResponse>
        where TResponse : SpinResponse
    {
        /// <summary>
        /// Each event starts with an empty handler so it can be raised without a null check.
        /// </summary>
        public event StateParamedAction<TResponse> ParamedEntering = (param0, param1) => { };
        public event StateParamedAction<TResponse> ParamedEntered = (param0, param1) => { };
        public event StateParamedAction<TResponse> ParamedExited = (param0, param1) => { };

        private readonly ResponseHolder<TResponse> _responseHolder;

        public ResponseState(State parent, FastString id, ResponseHolder<TResponse> responseHolder) 
            : base(parent)
        {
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

        protected override void OnEntered(Event e)
        {
            base.OnEntered(e);
            // Both arguments are read from the holder at the moment of each call, not cached at
            // entry.
            ParamedEntered(CurrentResponse, PreviousResponse);
        }

        protected override void OnEntering(Event e)
        {
            base.OnEntering(e);
            ParamedEntering(CurrentResponse, PreviousResponse);
        }

        protected override void OnExit(Event e)
        {
            base.OnExit(e);
            ParamedExited(CurrentResponse, PreviousResponse);
        }
    }
}
