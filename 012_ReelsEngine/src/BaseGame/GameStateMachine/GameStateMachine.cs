/*
 * Builds and drives a state machine for a reel game's spin cycle on top of the Evtero
 * StateMachine. The constructor creates the states, makes InitGame the initial state, then wires
 * each transition onto its source state; afterwards DoStart, DoSpin and DoStop post events into
 * the machine. One ResponseHolder goes to every state and to every transition except the three
 * that lead into MakeRequest, so they all share one current response. Only the MakeRequest state
 * gets the spin requestor. A spin goes from Idle, FreeSpin or GiftSpin to MakeRequest, then to
 * Stop, which branches into the outcome states; those lead back to Idle or into further spins.
 */
namespace ReelsEngine.BaseGame.GameStateMachine
{
    using Evtero;
    using Evtero.States;

    using ReelsEngine.BaseGame.GameStateMachine.States;
    using ReelsEngine.BaseGame.GameStateMachine.Transitions;
    using ReelsEngine.BaseGame.ReelNetAPI;

    using BaseEvent = Evtero.Events.Event;

    /// <summary>
    /// Exposes every state and transition as a public property so outside code can reach them. The
    /// private setters mean only this class can assign them.
    /// </summary>
    public class GameStateMachine<TResponse> : AbstractGameStateMachine
        where TResponse : SpinResponse
    {
        #region Fields

        private readonly Game _game;
        /// <summary>
        /// Used only by the MakeRequest state built in CreateStates.
        /// </summary>
        protected readonly ISpinRequestor<TResponse> SpinRequestor;
        /// <summary>
        /// Owns every state created here; each state receives it as its parent machine.
        /// </summary>
        protected readonly StateMachine Stm;
        /// <summary>
        /// The single holder shared by the states and transitions built here, so a response stored
        /// by DoStart is the one they all see.
        /// </summary>
        protected readonly ResponseHolder<TResponse> ResponseHolder;

        #endregion


        #region Constructors

        /// <summary>
        /// The setup order matters: the holder must exist before CreateStates passes it to each
        /// state, and the states must exist before CreateTransitions attaches transitions to them.
        /// Both methods are virtual and called from this constructor, so a subclass override runs
        /// before the subclass's own constructor body.
        /// </summary>
        public GameStateMachine(Game game, IFramePulse pulse, ISpinRequestor<TResponse> spinRequestor)
        {
            _game = game;
            SpinRequestor = spinRequestor;
            ResponseHolder = new ResponseHolder<TResponse>();
            // One state is active at a time, the one GetActiveState and ActiveStateIs read
            // (a parallel machine would enter every state and keep no transition between them).
            Stm = new StateMachine(pulse, ChildMode.Exclusive);
            // Must run before CreateTransitions. Otherwise calls such as Bonus.AddTransition would
            // run on null properties and throw NullReferenceException.
            CreateStates();
            CreateTransitions();
        }

        #endregion


        #region Methods

        /// <summary>
        /// Plain states come from CreateState. MakeRequest and Stop are built with their own types
        /// because they need the requestor or a different state class. The properties have private
        /// setters, so an override in a subclass cannot assign them and must call this base method
        /// to fill them.
        /// </summary>
        protected virtual void CreateStates()
        {
            Bonus = CreateState("Bonus");
            BonusRecovery = CreateState("BonusRecovery");
            FreeSpin = CreateState("FreeSpin");
            FreeSpinRecovery = CreateState("FreeSpinRecovery");
            Idle = CreateState("Idle");
            InitGame = CreateState("InitGame");
            // The only state given the spin requestor; the id is passed as a string here, while
            // Stop and CreateState cast theirs to FastString.
            MakeRequest = new MakeRequest<TResponse>(Stm, SpinRequestor, ResponseHolder, "MakeRequest");
            RegularSpin = CreateState("RegularSpin");
            Stop = new StopState<TResponse>(Stm, (FastString)"Stop", ResponseHolder);
            ImmediatelyStop = CreateState("ImmediatelyStop");
            BeginFreeSpins = CreateState("BeginFreeSpins");
            EndOfFreeSpins = CreateState("EndOfFreeSpins");
            Scatter = CreateState("Scatter");
            BeginGiftSpins = CreateState("BeginGiftSpins");
            GiftSpin = CreateState("GiftSpin");
            GiftSpinRecovery = CreateState("GiftSpinRecovery");

            // Start enters InitGame, whose five transitions lead to BonusRecovery,
            // FreeSpinRecovery, GiftSpinRecovery, BeginFreeSpins or Idle.
            Stm.InitialState = InitGame;
        }

        /// <summary>
        /// Each transition is built with its target state and then added to its source state, so
        /// the state named on the left of AddTransition is where it leaves from. Overrides that
        /// want these transitions must call this base method, since the properties cannot be set
        /// from a subclass.
        /// </summary>
        protected virtual void CreateTransitions()
        {
            // The two Begin states each have exactly one way out, into the matching spin state.
            BeginFreeSpinToFreeSpin = new BeginFreeSpinToFreeSpin<TResponse>(FreeSpin, ResponseHolder);
            BeginFreeSpins.AddTransition(BeginFreeSpinToFreeSpin);

            BeginGiftSpinToGiftSpin = new BeginGiftSpinToGiftSpin<TResponse>(GiftSpin, ResponseHolder);
            BeginGiftSpins.AddTransition(BeginGiftSpinToGiftSpin);

            // Bonus has seven ways out: FreeSpin, BeginFreeSpins, EndOfFreeSpins (two kinds),
            // GiftSpin, RegularSpin and Scatter.
            BonusToFreeSpin = new BonusToFreeSpin<TResponse>(FreeSpin, ResponseHolder);
            Bonus.AddTransition(BonusToFreeSpin);

            BonusToBeginFreeSpin = new BonusToBeginFreeSpin<TResponse>(BeginFreeSpins, ResponseHolder);
            Bonus.AddTransition(BonusToBeginFreeSpin);

            // The free-spin and gift variants both target the same EndOfFreeSpins state, so both
            // kinds of run end there.
            BonusToEndFreeSpin = new BonusToEndFreeSpin<TResponse>(EndOfFreeSpins, ResponseHolder);
            Bonus.AddTransition(BonusToEndFreeSpin);

            BonusToEndGiftFreeSpin = new BonusToEndGiftFreeSpin<TResponse>(EndOfFreeSpins, ResponseHolder);
            Bonus.AddTransition(BonusToEndGiftFreeSpin);

            BonusToGiftSpin = new BonusToGiftSpin<TResponse>(GiftSpin, ResponseHolder);
            Bonus.AddTransition(BonusToGiftSpin);

            BonusToRegularSpin = new BonusToRegularSpin<TResponse>(RegularSpin, ResponseHolder);
            Bonus.AddTransition(BonusToRegularSpin);

            BonusToScatter = new BonusToScatter<TResponse>(Scatter, ResponseHolder);
            Bonus.AddTransition(BonusToScatter);

            EndFreeSpinToIdle = new EndFreeSpinToIdle<TResponse>(Idle, ResponseHolder);
            EndOfFreeSpins.AddTransition(EndFreeSpinToIdle);

            StopToEndFreeSpin = new StopToEndFreeSpin<TResponse>(EndOfFreeSpins, ResponseHolder);
            Stop.AddTransition(StopToEndFreeSpin);

            StopToEndGiftFreeSpin = new StopToEndGiftFreeSpin<TResponse>(EndOfFreeSpins, ResponseHolder);
            Stop.AddTransition(StopToEndGiftFreeSpin);

            // The three transitions into MakeRequest (from FreeSpin, GiftSpin and Idle) are
            // non-generic and take no ResponseHolder, only the target.
            FreeSpinToMakeRequest = new FreeSpinToMakeRequest(MakeRequest);
            FreeSpin.AddTransition(FreeSpinToMakeRequest);

            GiftSpinToMakeRequest = new GiftSpinToMakeRequest(MakeRequest);
            GiftSpin.AddTransition(GiftSpinToMakeRequest);

            GiftSpinRecoveryToGiftSpin = new GiftSpinRecoveryToGiftSpin<TResponse>(GiftSpin, ResponseHolder);
            GiftSpinRecovery.AddTransition(GiftSpinRecoveryToGiftSpin);

            GiftToEndFreeSpin = new GiftToEndFreeSpin<TResponse>(EndOfFreeSpins, ResponseHolder);
            GiftSpin.AddTransition(GiftToEndFreeSpin);

            IdleToMakeRequest = new IdleToMakeRequest(MakeRequest);
            Idle.AddTransition(IdleToMakeRequest);

            // Stop and ImmediatelyStop point at each other, so the machine can go from Stop to
            // ImmediatelyStop and back to Stop.
            StopToImmediatelyStop = new StopToImmediatelyStop<TResponse>(ImmediatelyStop, ResponseHolder);
            Stop.AddTransition(StopToImmediatelyStop);

            ImmediatelyStopToStop = new ImmediatelyStopToStop<TResponse>(Stop, ResponseHolder);
            ImmediatelyStop.AddTransition(ImmediatelyStopToStop);

            // Each recovery state has its own entry from InitGame. BonusRecovery can also return
            // to InitGame through BonusRecoveryToInit.
            InitToBonusRecovery = new InitToBonusRecovery<TResponse>(BonusRecovery, ResponseHolder);
            InitGame.AddTransition(InitToBonusRecovery);

            InitToFreeSpinRecovery = new InitToFreeSpinRecovery<TResponse>(FreeSpinRecovery, ResponseHolder);
            InitGame.AddTransition(InitToFreeSpinRecovery);

            InitToBeginFreeSpin = new InitToBeginFreeSpin<TResponse>(BeginFreeSpins, ResponseHolder);
            InitGame.AddTransition(InitToBeginFreeSpin);

            InitToGiftSpinRecovery = new InitToGiftSpinRecovery<TResponse>(GiftSpinRecovery, ResponseHolder);
            InitGame.AddTransition(InitToGiftSpinRecovery);

            InitToIdle = new InitToIdle<TResponse>(Idle, ResponseHolder);
            InitGame.AddTransition(InitToIdle);

            // MakeRequest has seven transitions, all targeting the same Stop state; only their
            // types differ.
            MakeRequestToStopBeginFreeSpin = new MakeRequestToStopBeginFreeSpin<TResponse>(Stop, ResponseHolder);
            MakeRequest.AddTransition(MakeRequestToStopBeginFreeSpin);

            MakeRequestToStopBeginGift = new MakeRequestToStopBeginGift<TResponse>(Stop, ResponseHolder);
            MakeRequest.AddTransition(MakeRequestToStopBeginGift);

            MakeRequestToStopBonus = new MakeRequestToStopBonus<TResponse>(Stop, ResponseHolder);
            MakeRequest.AddTransition(MakeRequestToStopBonus);

            MakeRequestToStopFreeSpin = new MakeRequestToStopFreeSpin<TResponse>(Stop, ResponseHolder);
            MakeRequest.AddTransition(MakeRequestToStopFreeSpin);

            MakeRequestToStopGift = new MakeRequestToStopGift<TResponse>(Stop, ResponseHolder);
            MakeRequest.AddTransition(MakeRequestToStopGift);

            MakeRequestToStopRegularSpin = new MakeRequestToStopRegularSpin<TResponse>(Stop, ResponseHolder);
            MakeRequest.AddTransition(MakeRequestToStopRegularSpin);

            MakeRequestToStopScatter = new MakeRequestToStopScatter<TResponse>(Stop, ResponseHolder);
            MakeRequest.AddTransition(MakeRequestToStopScatter);

            // RegularSpin's only exit returns to Idle, which closes the ordinary spin loop.
            RegularSpinToIdle = new RegularSpinToIdle<TResponse>(Idle, ResponseHolder);
            RegularSpin.AddTransition(RegularSpinToIdle);

            // Scatter branches five ways: Bonus, RegularSpin, FreeSpin and two EndOfFreeSpins
            // variants.
            ScatterToBonus = new ScatterToBonus<TResponse>(Bonus, ResponseHolder);
            Scatter.AddTransition(ScatterToBonus);

            ScatterToRegularSpin = new ScatterToRegularSpin<TResponse>(RegularSpin, ResponseHolder);
            Scatter.AddTransition(ScatterToRegularSpin);

            ScatterToFreeSpin = new ScatterToFreeSpin<TResponse>(FreeSpin, ResponseHolder);
            Scatter.AddTransition(ScatterToFreeSpin);

            ScatterToEndFreespin = new ScatterToEndFreespin<TResponse>(EndOfFreeSpins, ResponseHolder);
            Scatter.AddTransition(ScatterToEndFreespin);

            ScatterToEndGiftFreespin = new ScatterToEndGiftFreespin<TResponse>(EndOfFreeSpins, ResponseHolder);
            Scatter.AddTransition(ScatterToEndGiftFreespin);

            // Together with the Stop transitions added above, Stop has ten ways out, the most of
            // any state here.
            StopToBeginFreeSpin = new StopToBeginFreeSpin<TResponse>(BeginFreeSpins, ResponseHolder);
            Stop.AddTransition(StopToBeginFreeSpin);

            StopToBeginGiftSpin = new StopToBeginGiftSpin<TResponse>(BeginGiftSpins, ResponseHolder);
            Stop.AddTransition(StopToBeginGiftSpin);

            StopToBonus = new StopToBonus<TResponse>(Bonus, ResponseHolder);
            Stop.AddTransition(StopToBonus);

            StopToFreeSpin = new StopToFreeSpin<TResponse>(FreeSpin, ResponseHolder);
            Stop.AddTransition(StopToFreeSpin);

            StopToGiftSpin = new StopToGiftSpin<TResponse>(GiftSpin, ResponseHolder);
            Stop.AddTransition(StopToGiftSpin);

            StopToRegularSpin = new StopToRegularSpin<TResponse>(RegularSpin, ResponseHolder);
            Stop.AddTransition(StopToRegularSpin);

            StopToScatter = new StopToScatter<TResponse>(Scatter, ResponseHolder);
            Stop.AddTransition(StopToScatter);

            FreeSpinRecoveryToFreeSpin = new FreeSpinRecoveryToFreeSpin<TResponse>(FreeSpin, ResponseHolder);
            FreeSpinRecovery.AddTransition(FreeSpinRecoveryToFreeSpin);

            BonusRecoveryToBonus = new BonusRecoveryToBonus<TResponse>(Bonus, ResponseHolder);
            BonusRecovery.AddTransition(BonusRecoveryToBonus);

            // Sends BonusRecovery back to the initial state, the only transition here that
            // re-enters InitGame.
            BonusRecoveryToInit = new BonusRecoveryToInit<TResponse>(InitGame, ResponseHolder);
            BonusRecovery.AddTransition(BonusRecoveryToInit);
        }

        /// <summary>
        /// Posts a SpinEvent; what happens depends on which state is active and which of its
        /// transitions responds.
        /// </summary>
        public void DoSpin()
        {
            PostEvent(new Events.SpinEvent());
        }

        public void DoStop()
        {
            PostEvent(new Events.StopEvent());
        }

        /// <summary>
        /// The response is stored before Start, so the holder already carries it when the machine
        /// enters InitGame and when the ResponseEvent that follows is handled. The event is posted
        /// only after Start, so it reaches a running machine.
        /// </summary>
        public void DoStart(TResponse response)
        {
            ResponseHolder.CurrentResponse = response;
            Stm.Start();
            PostEvent(new Events.ResponseEvent<TResponse>(response));
        }

        /// <summary>
        /// Replays DoStart with the response already in the holder, which starts the machine and
        /// posts a ResponseEvent again. Nothing happens while the holder's current response is
        /// null.
        /// </summary>
        public void Resume()
        {
            if (ResponseHolder.CurrentResponse != null)
            {
                DoStart(ResponseHolder.CurrentResponse);
            }
        }


        /// <summary>
        /// Returns element 0 of the active list, or null when the list is empty, for example before
        /// DoStart.
        /// </summary>
        public AbstractState GetActiveState()
        {
            if (Stm.ActiveStates.Count > 0)
            {
                return Stm.ActiveStates[0];
            }
            return null;
        }

        /// <summary>
        /// The count check comes first, so an empty list returns false instead of indexing out of
        /// range. The id is compared with FastString.Equals against the value given.
        /// </summary>
        public bool ActiveStateIs(FastString state)
        {
            return Stm.ActiveStates.Count > 0 && Stm.ActiveStates[0].Id.Equals(state);
        }

        /// <summary>
        /// Every plain state gets the same machine and holder. The string id is cast to FastString,
        /// the type ActiveStateIs compares against.
        /// </summary>
        protected ResponseState<TResponse> CreateState(string id)
        {
            return new ResponseState<TResponse>(Stm, (FastString)id, ResponseHolder);
        }

        /// <summary>
        /// Protected, so subclasses can post their own events through the same machine.
        /// </summary>
        protected void PostEvent(BaseEvent e)
        {
            Stm.PostEvent(e);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The state properties below are set once in CreateStates and hold the same instances that
        /// are wired in CreateTransitions.
        /// </summary>
        public ResponseState<TResponse> Bonus { get; private set; }

        public ResponseState<TResponse> BonusRecovery { get; private set; }

        public ResponseState<TResponse> BeginFreeSpins { get; private set; }

        public ResponseState<TResponse> FreeSpin { get; private set; }

        public ResponseState<TResponse> EndOfFreeSpins { get; private set; }

        public ResponseState<TResponse> FreeSpinRecovery { get; private set; }

        public ResponseState<TResponse> Idle { get; private set; }

        public ResponseState<TResponse> InitGame { get; private set; }

        /// <summary>
        /// Typed as the MakeRequest class, not ResponseState, since that state also holds the spin
        /// requestor.
        /// </summary>
        public MakeRequest<TResponse> MakeRequest { get; private set; }

        public ResponseState<TResponse> RegularSpin { get; private set; }

        /// <summary>
        /// Typed as StopState, the second specialized state, so callers can reach its own members.
        /// </summary>
        public StopState<TResponse> Stop { get; private set; }

        public ResponseState<TResponse> ImmediatelyStop { get; private set; }

        public ResponseState<TResponse> Scatter { get; private set; }

        public ResponseState<TResponse> BeginGiftSpins { get; private set; }

        public ResponseState<TResponse> GiftSpinRecovery { get; private set; }

        public ResponseState<TResponse> GiftSpin { get; private set; }




        /// <summary>
        /// The transition properties below are assigned only in CreateTransitions. Each holds the
        /// instance already attached to its source state.
        /// </summary>
        public BeginFreeSpinToFreeSpin<TResponse> BeginFreeSpinToFreeSpin { get; private set; }

        public BeginGiftSpinToGiftSpin<TResponse> BeginGiftSpinToGiftSpin { get; private set; }

        public BonusToFreeSpin<TResponse> BonusToFreeSpin { get; private set; }

        public BonusToBeginFreeSpin<TResponse> BonusToBeginFreeSpin { get; private set; }

        public BonusToEndFreeSpin<TResponse> BonusToEndFreeSpin { get; private set; }

        public BonusToEndGiftFreeSpin<TResponse> BonusToEndGiftFreeSpin { get; private set; }

        public BonusToGiftSpin<TResponse> BonusToGiftSpin { get; private set; }

        public BonusToRegularSpin<TResponse> BonusToRegularSpin { get; private set; }

        public BonusToScatter<TResponse> BonusToScatter { get; private set; }

        public EndFreeSpinToIdle<TResponse> EndFreeSpinToIdle { get; private set; }

        public StopToEndFreeSpin<TResponse> StopToEndFreeSpin { get; private set; }

        public StopToEndGiftFreeSpin<TResponse> StopToEndGiftFreeSpin { get; private set; }

        /// <summary>
        /// Non-generic, like the other two transitions that lead into MakeRequest.
        /// </summary>
        public GiftSpinToMakeRequest GiftSpinToMakeRequest { get; private set; }

        public GiftToEndFreeSpin<TResponse> GiftToEndFreeSpin { get; private set; }

        public MakeRequestToStopBeginFreeSpin<TResponse> MakeRequestToStopBeginFreeSpin { get; private set; }

        public MakeRequestToStopBeginGift<TResponse> MakeRequestToStopBeginGift { get; private set; }

        public MakeRequestToStopGift<TResponse> MakeRequestToStopGift { get; private set; }

        public MakeRequestToStopScatter<TResponse> MakeRequestToStopScatter { get; private set; }

        public ScatterToBonus<TResponse> ScatterToBonus { get; private set; }

        public ScatterToRegularSpin<TResponse> ScatterToRegularSpin { get; private set; }

        public ScatterToFreeSpin<TResponse> ScatterToFreeSpin { get; private set; }

        public ScatterToEndFreespin<TResponse> ScatterToEndFreespin { get; private set; }

        public ScatterToEndGiftFreespin<TResponse> ScatterToEndGiftFreespin { get; private set; }

        public StopToBeginFreeSpin<TResponse> StopToBeginFreeSpin { get; private set; }

        public StopToBeginGiftSpin<TResponse> StopToBeginGiftSpin { get; private set; }

        public StopToGiftSpin<TResponse> StopToGiftSpin { get; private set; }

        public StopToScatter<TResponse> StopToScatter { get; private set; }

        public FreeSpinToMakeRequest FreeSpinToMakeRequest { get; private set; }

        public IdleToMakeRequest IdleToMakeRequest { get; private set; }

        public StopToImmediatelyStop<TResponse> StopToImmediatelyStop { get; private set; }

        public ImmediatelyStopToStop<TResponse> ImmediatelyStopToStop { get; private set; }

        public InitToBonusRecovery<TResponse> InitToBonusRecovery { get; private set; }

        public InitToIdle<TResponse> InitToIdle { get; private set; }

        public InitToFreeSpinRecovery<TResponse> InitToFreeSpinRecovery { get; private set; }

        public InitToBeginFreeSpin<TResponse> InitToBeginFreeSpin { get; private set; }

        public InitToGiftSpinRecovery<TResponse> InitToGiftSpinRecovery { get; private set; }

        public GiftSpinRecoveryToGiftSpin<TResponse> GiftSpinRecoveryToGiftSpin { get; private set; }

        public MakeRequestToStopBonus<TResponse> MakeRequestToStopBonus { get; private set; }

        public MakeRequestToStopFreeSpin<TResponse> MakeRequestToStopFreeSpin { get; private set; }

        public MakeRequestToStopRegularSpin<TResponse> MakeRequestToStopRegularSpin { get; private set; }

        public RegularSpinToIdle<TResponse> RegularSpinToIdle { get; private set; }

        public StopToBonus<TResponse> StopToBonus { get; private set; }

        public StopToFreeSpin<TResponse> StopToFreeSpin { get; private set; }

        public StopToRegularSpin<TResponse> StopToRegularSpin { get; private set; }

        public BonusRecoveryToBonus<TResponse> BonusRecoveryToBonus { get; private set; }

        public BonusRecoveryToInit<TResponse> BonusRecoveryToInit { get; private set; }

        public FreeSpinRecoveryToFreeSpin<TResponse> FreeSpinRecoveryToFreeSpin { get; private set; }

        #endregion
    }

    /// <summary>
    /// A shared container for the response data. The single instance is passed by reference to the
    /// states and transitions, so a write to a field is seen by all of them.
    /// </summary>
    public class ResponseHolder<TResponse>
        where TResponse : SpinResponse
    {
        #region Fields

        /// <summary>
        /// Set by DoStart and read by Resume; it is a public field, so any holder of this object
        /// can replace it.
        /// </summary>
        public TResponse CurrentResponse;

        public TResponse PreviousResponse;

        #endregion


        #region Constructors

        /// <summary>
        /// Leaves both fields at their default values until DoStart stores a response.
        /// </summary>
        public ResponseHolder()
        {
        }

        #endregion

    }
}
