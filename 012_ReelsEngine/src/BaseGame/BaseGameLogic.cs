/*
 * Builds a state machine over the reel-game states, starting at Idle, with transitions keyed by
 * ReelsStates values, and drives it from a queue of events. Callers post events with PostEvent,
 * which only enqueues them. Each Update call dequeues at most one event and hands it to the state
 * machine, so events reach it in posting order, one per update. WillNextEvent lets a caller look
 * at the pending head without consuming it. AddParallelAction and AddSequenceAction attach or
 * combine animations on the exposed transitions, which exist only once the constructor has run.
 */
using System.Collections.Generic;
using Evtero;
using Evtero.Actions;
using Evtero.Events;
using Evtero.States;

namespace ReelsEngine.BaseGame {
	/// <summary>
	/// Owns the state machine, every state and transition object, and the pending-event queue. It
	/// exposes them as settable properties so other code can reach a specific transition, for
	/// example to hang an animation on it through the Add*Action methods.
	/// </summary>
	public class BaseGameLogic : AbstractGameLogic, IUpdateable {
		
		//My HSM implementation
		public StateMachine StateMachine { get; set;}
		/// <summary>
		/// Each state property gets its object and the ReelsStates Id of the same name in the
		/// constructor, so these are non-null only after construction.
		/// </summary>
		public State Idle { get; set;} 
		public State FreeSpinRecovery { get; set;} 
		public State MakeRequest { get; set;} 
		public State RegularSpin { get; set;}
		public State AutoSpin { get; set;}
		public State FreeSpin { get; set;}
		public State StartFreeSpin { get; set;}
		public State EndFreeSpin { get; set;}
		public State Bonus { get; set;}
		public State Scatter { get; set;}
		public State Stopping { get; set;}
		public State NextProcess { get; set;}	
		public State ReSpin { get; set;}
		public State StartReSpin { get; set;}
		public State EndReSpin { get; set;}
		public State ReSpinRecovery { get; set;}
		public State LastReSpin { get; set;}
		
		/// <summary>
		/// Transitions leaving Idle; every one is registered on Idle with a key naming its target
		/// state.
		/// </summary>
		public AbstractTransition IdleToMakeRequest { get; set;}
		public AbstractTransition IdleToBonus { get; set;}
		public AbstractTransition IdleToFreeSpinsRecovery { get; set;}
		public AbstractTransition IdleToStartReSpin { get; set;}
		public AbstractTransition IdleToReSpinRecovery { get; set;}
		public AbstractTransition IdleToLastReSpin { get; set;}
		public AbstractTransition IdleToEndReSpin { get; set;}
		public AbstractTransition IdleToEndFreeSpins { get; set;}
		public AbstractTransition IdleToScatter { get; set;}		
		/// <summary>
		/// Remaining transitions are named Source-To-Target, but the key a transition is built with
		/// can differ from its target's name (see the RegularSpin-to-AutoSpin and
		/// MakeRequest-to-Stopping wiring in the constructor).
		/// </summary>
		public AbstractTransition StoppingToRegularSpin { get; set;}
		public AbstractTransition EndFreeSpinToRegularSpin { get; set;}
		public AbstractTransition EndReSpinToRegularSpin { get; set;}
		public AbstractTransition EndFreeSpinToIdle { get; set;}
		public AbstractTransition EndReSpinToIdle { get; set;}	
		public AbstractTransition EndReSpinToFreeSpin { get; set;}	
		public AbstractTransition EndReSpinToEndFreeSpin { get; set;}	
		public AbstractTransition StoppingToNextProcess { get; set;}
		public AbstractTransition NextProcessToScatter { get; set;}
		public AbstractTransition NextProcessToBonus { get; set;}
		public AbstractTransition NextProcessToStartFreeSpin { get; set;}
		public AbstractTransition NextProcessToStartReSpin { get; set;}
		public AbstractTransition NextProcessToLastReSpin { get; set;}
		public AbstractTransition NextProcessToEndReSpin { get; set;}
		public AbstractTransition NextProcessToFreeSpin { get; set;}
		public AbstractTransition NextProcessToReSpin { get; set;}
		public AbstractTransition NextProcessToRegularSpins { get; set;}
		public AbstractTransition ScatterToNextProcess { get; set;}
		public AbstractTransition ScatterToFreeSpin { get; set;}	
		public AbstractTransition ScatterToIdle { get; set;}
		public AbstractTransition ScatterToMakeRequest { get; set;}
		public AbstractTransition RegularSpinToBonus { get; set;}	
		public AbstractTransition FreeSpinToBonus { get; set;}	
		public AbstractTransition BonusToNextProcess { get; set;}
		public AbstractTransition BonusToIdle { get; set;}
		public AbstractTransition RegularSpinsToIdle { get;set;}		
		public AbstractTransition RegularSpinsToEndFreeSpin { get;set;}
		public AbstractTransition RegularSpinsToAutoSpins { get;set;}
		public AbstractTransition AutoSpinsToMakeRequest { get;set;}
		public AbstractTransition AutoSpinsToIdle { get;set;}		
		public AbstractTransition FreeSpinToIdle{ get;set;}		
		public AbstractTransition StartFreeSpinToFreeSpin{ get;set;}	
		public AbstractTransition StartReSpinToReSpin{ get;set;}	
		public AbstractTransition FreeSpinToMakeRequest { get;set;}
		public AbstractTransition ReSpinToMakeRequest { get;set;}
		public AbstractTransition LastReSpinToMakeRequest { get; set;}
		/// <summary>
		/// These two are declared but the constructor never assigns them, so they stay null unless
		/// other code sets them.
		/// </summary>
		public AbstractTransition BonusRecoveryToNextProcess { get;set;}
		public AbstractTransition BonusRecoveryToBonus { get;set;}
		
		public AbstractTransition FreeSpinRecoveryToIdle { get; set;}
		public AbstractTransition FreeSpinRecoveryToStartReSpin { get; set;}
		public AbstractTransition FreeSpinRecoveryToReSpin { get; set;}
		public AbstractTransition FreeSpinRecoveryToLastReSpin { get; set;}
		public AbstractTransition FreeSpinRecoveryToReSpinRecovery { get; set;}
		public AbstractTransition FreeSpinRecoveryToMakeRequest { get; set;}
		public AbstractTransition ReSpinRecoveryToMakeRequest { get; set;}
		
		public AbstractTransition MakeRequestToStoppingNextProcess { get; set;}
		public AbstractTransition StoppingToStop { get; set;}
		
		/// <summary>
		/// Pending events in arrival order; filled by PostEvent, drained one at a time by Update,
		/// inspected by WillNextEvent.
		/// </summary>
		Queue<Event> EventQueue = new Queue<Event>();
		/// <summary>
		/// Creates all states first, because each transition needs its target state object when it
		/// is built, and each AddTransition call needs its source state.
		/// </summary>
		public BaseGameLogic(IFramePulse framePulse) {
			StateMachine = new StateMachine(framePulse);
			Idle = new State(StateMachine) {Id = ReelsStates.Idle};
			FreeSpinRecovery = new State(StateMachine) {Id = ReelsStates.FreeSpinRecovery}; 
			MakeRequest = new State(StateMachine) {Id = ReelsStates.MakeRequest};
			RegularSpin = new State(StateMachine) {Id = ReelsStates.RegularSpin};
			AutoSpin = new State(StateMachine) {Id = ReelsStates.AutoSpin};
			FreeSpin = new State(StateMachine) {Id = ReelsStates.FreeSpin};
			Bonus = new State(StateMachine) {Id = ReelsStates.Bonus};
			Scatter = new State(StateMachine) {Id = ReelsStates.Scatter};
			Stopping = new State(StateMachine) {Id = ReelsStates.Stopping};
			StartFreeSpin = new State(StateMachine) {Id = ReelsStates.StartFreeSpin};
			EndFreeSpin = new State(StateMachine) {Id = ReelsStates.EndFreeSpin};
			NextProcess = new State(StateMachine) {Id = ReelsStates.NextProcess};
			ReSpin = new State(StateMachine) {Id = ReelsStates.ReSpin};
			StartReSpin = new State(StateMachine) {Id = ReelsStates.StartReSpin};
			EndReSpin = new State(StateMachine) {Id = ReelsStates.EndReSpin};
			ReSpinRecovery = new State(StateMachine) {Id = ReelsStates.ReSpinRecovery};
			LastReSpin = new State(StateMachine) {Id = ReelsStates.LastReSpin};
			// The machine begins in Idle, so the first events it acts on must match one of Idle's
			// transitions: MakeRequest, Bonus, the recovery, respin and free-spin entries, or
			// Scatter.
			StateMachine.InitialState = Idle;
			
			// Each ParamEventTransition pairs a ReelsStates key with the state it leads to, and
			// AddTransition registers it on the source state; within any one state the keys are
			// all distinct, so no key is registered twice on the same state.
			IdleToMakeRequest = new ParamEventTransition<FastString>(ReelsStates.MakeRequest, MakeRequest);
			Idle.AddTransition(IdleToMakeRequest);
			
			IdleToBonus = new ParamEventTransition<FastString>(ReelsStates.Bonus, Bonus);
			Idle.AddTransition(IdleToBonus);
			
			IdleToFreeSpinsRecovery = new ParamEventTransition<FastString>(ReelsStates.FreeSpinRecovery, FreeSpinRecovery);
			Idle.AddTransition(IdleToFreeSpinsRecovery);
			
			IdleToStartReSpin = new ParamEventTransition<FastString>(ReelsStates.StartReSpin, StartReSpin);
			Idle.AddTransition(IdleToStartReSpin);
			
			IdleToReSpinRecovery = new ParamEventTransition<FastString>(ReelsStates.ReSpinRecovery, ReSpinRecovery);
			Idle.AddTransition(IdleToReSpinRecovery);	
			
			IdleToLastReSpin = new ParamEventTransition<FastString>(ReelsStates.LastReSpin, LastReSpin);
			Idle.AddTransition(IdleToLastReSpin);
			
			IdleToEndReSpin = new ParamEventTransition<FastString>(ReelsStates.EndReSpin, EndReSpin);
			Idle.AddTransition(IdleToEndReSpin);
			
			IdleToEndFreeSpins = new ParamEventTransition<FastString>(ReelsStates.EndFreeSpin, EndFreeSpin);
			Idle.AddTransition(IdleToEndFreeSpins);
			
			IdleToScatter = new ParamEventTransition<FastString>(ReelsStates.Scatter, Scatter);
			Idle.AddTransition(IdleToScatter);
			
			// Stopping carries three transitions, keyed RegularSpin, NextProcess and Stop.
			StoppingToRegularSpin = new ParamEventTransition<FastString>(ReelsStates.RegularSpin, RegularSpin);
			Stopping.AddTransition(StoppingToRegularSpin);
						
			EndFreeSpinToRegularSpin = new ParamEventTransition<FastString>(ReelsStates.RegularSpin, RegularSpin);
			EndFreeSpin.AddTransition(EndFreeSpinToRegularSpin);			
			
			EndReSpinToRegularSpin = new ParamEventTransition<FastString>(ReelsStates.RegularSpin, RegularSpin);
			EndReSpin.AddTransition(EndReSpinToRegularSpin);			
			
			EndFreeSpinToIdle = new ParamEventTransition<FastString>(ReelsStates.Idle, Idle);
			EndFreeSpin.AddTransition(EndFreeSpinToIdle);
			
			EndReSpinToIdle = new ParamEventTransition<FastString>(ReelsStates.Idle, Idle);
			EndReSpin.AddTransition(EndReSpinToIdle);			
			
			EndReSpinToFreeSpin = new ParamEventTransition<FastString>(ReelsStates.FreeSpin, FreeSpin);
			EndReSpin.AddTransition(EndReSpinToFreeSpin);		
			
			EndReSpinToEndFreeSpin = new ParamEventTransition<FastString>(ReelsStates.EndFreeSpin, EndFreeSpin);
			EndReSpin.AddTransition(EndReSpinToEndFreeSpin);	
			
			ScatterToFreeSpin = new ParamEventTransition<FastString>(ReelsStates.FreeSpin, FreeSpin);
			Scatter.AddTransition(ScatterToFreeSpin);
			
			ScatterToIdle = new ParamEventTransition<FastString>(ReelsStates.Idle, Idle);
			Scatter.AddTransition(ScatterToIdle);
			
			RegularSpinToBonus = new ParamEventTransition<FastString>(ReelsStates.Bonus, Bonus);
			RegularSpin.AddTransition(RegularSpinToBonus);
			
			FreeSpinToBonus = new ParamEventTransition<FastString>(ReelsStates.Bonus, Bonus);
			FreeSpin.AddTransition(FreeSpinToBonus);
			
			BonusToIdle = new ParamEventTransition<FastString>(ReelsStates.Idle, Idle);
			Bonus.AddTransition(BonusToIdle);	
			
			RegularSpinsToIdle = new ParamEventTransition<FastString>(ReelsStates.Idle, Idle);
			RegularSpin.AddTransition(RegularSpinsToIdle);
			
			RegularSpinsToEndFreeSpin = new ParamEventTransition<FastString>(ReelsStates.EndFreeSpin, EndFreeSpin);
			RegularSpin.AddTransition(RegularSpinsToEndFreeSpin);			
			
			// In RegularSpin, the MakeRequest key leads to AutoSpin rather than to MakeRequest;
			// AutoSpin then has its own MakeRequest-keyed transition onward. So from RegularSpin,
			// reaching the MakeRequest state takes two MakeRequest events, one per Update.
			RegularSpinsToAutoSpins = new ParamEventTransition<FastString>(ReelsStates.MakeRequest, AutoSpin);
			RegularSpin.AddTransition(RegularSpinsToAutoSpins);
			
			AutoSpinsToMakeRequest = new ParamEventTransition<FastString>(ReelsStates.MakeRequest, MakeRequest);
			AutoSpin.AddTransition(AutoSpinsToMakeRequest);
			
			AutoSpinsToIdle = new ParamEventTransition<FastString>(ReelsStates.Idle, Idle);
			AutoSpin.AddTransition(AutoSpinsToIdle);
	
			FreeSpinToIdle = new ParamEventTransition<FastString>(ReelsStates.Idle, Idle);
			FreeSpin.AddTransition(FreeSpinToIdle);
			
			StartFreeSpinToFreeSpin = new ParamEventTransition<FastString>(ReelsStates.FreeSpin, FreeSpin);
			StartFreeSpin.AddTransition(StartFreeSpinToFreeSpin);
			
			StartReSpinToReSpin = new ParamEventTransition<FastString>(ReelsStates.ReSpin, ReSpin);
			StartReSpin.AddTransition(StartReSpinToReSpin);

			FreeSpinToMakeRequest = new ParamEventTransition<FastString>(ReelsStates.MakeRequest, MakeRequest);
			FreeSpin.AddTransition(FreeSpinToMakeRequest);
			
			ReSpinToMakeRequest = new ParamEventTransition<FastString>(ReelsStates.MakeRequest, MakeRequest);
			ReSpin.AddTransition(ReSpinToMakeRequest);
			
			LastReSpinToMakeRequest = new ParamEventTransition<FastString>(ReelsStates.MakeRequest, MakeRequest);
			LastReSpin.AddTransition(LastReSpinToMakeRequest);
			
			FreeSpinRecoveryToIdle = new ParamEventTransition<FastString>(ReelsStates.Idle, Idle);
			FreeSpinRecovery.AddTransition(FreeSpinRecoveryToIdle);
			
			FreeSpinRecoveryToReSpin = new ParamEventTransition<FastString>(ReelsStates.ReSpin, ReSpin);
			FreeSpinRecovery.AddTransition(FreeSpinRecoveryToReSpin);
			
			FreeSpinRecoveryToStartReSpin = new ParamEventTransition<FastString>(ReelsStates.StartReSpin, StartReSpin);
			FreeSpinRecovery.AddTransition(FreeSpinRecoveryToStartReSpin);
			
			FreeSpinRecoveryToLastReSpin = new ParamEventTransition<FastString>(ReelsStates.LastReSpin, LastReSpin);
			FreeSpinRecovery.AddTransition(FreeSpinRecoveryToLastReSpin);
			
			FreeSpinRecoveryToReSpinRecovery = new ParamEventTransition<FastString>(ReelsStates.ReSpinRecovery, ReSpinRecovery);
			FreeSpinRecovery.AddTransition(FreeSpinRecoveryToReSpinRecovery);
			
			FreeSpinRecoveryToMakeRequest = new ParamEventTransition<FastString>(ReelsStates.MakeRequest, MakeRequest);
			FreeSpinRecovery.AddTransition(FreeSpinRecoveryToMakeRequest);
			
			ReSpinRecoveryToMakeRequest = new ParamEventTransition<FastString>(ReelsStates.MakeRequest, MakeRequest);
			ReSpinRecovery.AddTransition(ReSpinRecoveryToMakeRequest);
			
			// The NextProcess key on MakeRequest leads to Stopping, not to NextProcess. Traced
			// spin: Idle takes MakeRequest into MakeRequest, a NextProcess event moves it to
			// Stopping, a second NextProcess moves it to NextProcess, RegularSpin moves it to
			// RegularSpin, and Idle returns it to Idle.
			MakeRequestToStoppingNextProcess = new ParamEventTransition<FastString>(ReelsStates.NextProcess, Stopping);
			MakeRequest.AddTransition(MakeRequestToStoppingNextProcess);			
			
			StoppingToNextProcess = new ParamEventTransition<FastString>(ReelsStates.NextProcess, NextProcess);
			Stopping.AddTransition(StoppingToNextProcess);
			
			// NextProcess fans out to nine states, one per key: RegularSpin, Scatter, Bonus,
			// StartReSpin, LastReSpin, EndReSpin, StartFreeSpin, FreeSpin and ReSpin.
			NextProcessToRegularSpins = new ParamEventTransition<FastString>(ReelsStates.RegularSpin, RegularSpin);
			NextProcess.AddTransition(NextProcessToRegularSpins);
			
			NextProcessToScatter = new ParamEventTransition<FastString>(ReelsStates.Scatter, Scatter);
			NextProcess.AddTransition(NextProcessToScatter);
			
			// Scatter can loop back to NextProcess, and Bonus can too, so one result can pass
			// through NextProcess more than once.
			ScatterToNextProcess = new ParamEventTransition<FastString>(ReelsStates.NextProcess, NextProcess);
			Scatter.AddTransition(ScatterToNextProcess);
			
			ScatterToMakeRequest = new ParamEventTransition<FastString>(ReelsStates.MakeRequest, MakeRequest);
			Scatter.AddTransition(ScatterToMakeRequest);
			
			NextProcessToBonus = new ParamEventTransition<FastString>(ReelsStates.Bonus, Bonus);
			NextProcess.AddTransition(NextProcessToBonus);
			
			BonusToNextProcess = new ParamEventTransition<FastString>(ReelsStates.NextProcess, NextProcess);
			Bonus.AddTransition(BonusToNextProcess);		
			
			NextProcessToStartReSpin = new ParamEventTransition<FastString>(ReelsStates.StartReSpin, StartReSpin);
			NextProcess.AddTransition(NextProcessToStartReSpin);
			
			NextProcessToLastReSpin = new ParamEventTransition<FastString>(ReelsStates.LastReSpin, LastReSpin);
			NextProcess.AddTransition(NextProcessToLastReSpin);
			
			NextProcessToEndReSpin = new ParamEventTransition<FastString>(ReelsStates.EndReSpin, EndReSpin);
			NextProcess.AddTransition(NextProcessToEndReSpin);			
		
			NextProcessToStartFreeSpin = new ParamEventTransition<FastString>(ReelsStates.StartFreeSpin, StartFreeSpin);
			NextProcess.AddTransition(NextProcessToStartFreeSpin);

			NextProcessToFreeSpin = new ParamEventTransition<FastString>(ReelsStates.FreeSpin, FreeSpin);
			NextProcess.AddTransition(NextProcessToFreeSpin);
			
			NextProcessToReSpin = new ParamEventTransition<FastString>(ReelsStates.ReSpin, ReSpin);
			NextProcess.AddTransition(NextProcessToReSpin);		
			
			// The Stop key on Stopping targets Stopping itself, so the machine stays in Stopping
			// after a Stop event.
			StoppingToStop = new ParamEventTransition<FastString>(ReelsStates.Stop, Stopping);
			Stopping.AddTransition(StoppingToStop);
		}
		/// <summary>
		/// Only enqueues; the state machine does not see the event until a later Update dequeues
		/// it. Several posts in one frame are therefore spread over that many updates.
		/// </summary>
		public void PostEvent(Event e) {
			EventQueue.Enqueue(e);
		}
		/// <summary>
		/// Part of the IUpdateable contract; nothing in this class raises either event when Active
		/// or UpdateOrder changes.
		/// </summary>
		public event System.Action<IUpdateable> UpdateOrderChanged;
		public event System.Action<IUpdateable> ActiveChanged;
		public bool Active{get;set;}
		public int UpdateOrder{get;set;}
		/// <summary>
		/// Takes at most one event per call. With three queued events, three Update calls are
		/// needed before all reach the state machine. The time argument is not used, and an empty
		/// queue makes the call do nothing.
		/// </summary>
		public void Update(GameTime time) {
			if (EventQueue.Count > 0){
				var e = EventQueue.Dequeue();
				StateMachine.PostEvent(e);
			}
		}
		/// <summary>
		/// Returns the event the next Update will dispatch without removing it, or null when the
		/// queue is empty, so a caller can decide before posting more.
		/// </summary>
		public Event WillNextEvent(){
			if(EventQueue.Count > 0)
				return EventQueue.Peek();
			return null;
		}
		/// <summary>
		/// With no existing animation, the action becomes the transition's animation as is.
		/// Otherwise the existing animation and the new action are wrapped in a ParallelAction.
		/// Repeated calls nest: adding B to A gives Parallel(A, B), and adding C then gives
		/// Parallel(Parallel(A, B), C).
		/// </summary>
		public void AddParallelAction(AbstractTransition transition, AbstractIntervalAction action) {
			transition.Animation = transition.Animation != null ? new ParallelAction(transition.Animation, action) : action;
		}
		/// <summary>
		/// Same pattern as AddParallelAction, but the existing animation is placed first in a
		/// SequenceAction with the new action after it, so calls in the order A, B, C build
		/// Sequence(Sequence(A, B), C).
		/// </summary>
		public void AddSequenceAction(AbstractTransition transition, AbstractIntervalAction action) {
			transition.Animation = transition.Animation != null ? new SequenceAction(transition.Animation, action) : action;
		}
	}
}
