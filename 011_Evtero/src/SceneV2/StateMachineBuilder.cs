using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Evtero.Actions;
using Evtero.Events;
using Evtero.Scene;
using Evtero.SceneV2.Resource;
using Evtero.States;
using Operation = Evtero.Actions.Operation;

namespace Evtero.SceneV2
{
	/// <summary>
	/// Building the state machine.
	/// </summary>
	public class StateMachineBuilder : IStateMachineBuilder
	{
		/// <summary>
		/// Game instance. 
		/// </summary>
		private Game game;

		/// <summary>
		/// The event hash.
		/// </summary>
		private Dictionary<EventKey, System.Reflection.ParameterInfo[]> eventHash;

		/// <summary>
		/// State Builders
		/// </summary>
		private Dictionary<Type, Func<Dictionary<AbstractStateResource, AbstractState>,
								List<AbstractStateResource>,
								FastString,
								SceneObject,
								AbstractStateResource,
								State,
								AbstractStateResource,
								SceneObject,
								AbstractState>> buildStateFuncs;

		/// <summary>
		/// Transition Builders
		/// </summary>
		private Dictionary<Type, Func<State, AbstractTransitionResource, StateMachine, SceneObject, SceneObject, AbstractTransition[]>>
			buildTransitionFuncs;

		/// <summary>
		/// OneParamTransition builders
		/// </summary>
		private Dictionary<Type, Func<object, string, System.Reflection.ParameterInfo[], AbstractState, object[], bool, ActionTransition>>
			buildOneParamTransitionFuncs;

		/// <summary>
		/// Initializes a new instance of the <see cref="Evtero.SceneV2.StateMachineBuilder"/> class.
		/// </summary>
		/// <param name="game">Game.</param>
		public StateMachineBuilder(Game game)
		{
			this.game = game;

			// Reflected event parameter lists are cached per (action name, sender type), so
			// reflection runs only once per pair.
			this.eventHash = new Dictionary<EventKey, System.Reflection.ParameterInfo[]>(new EventComparer());

			this.buildStateFuncs = new Dictionary<Type, Func<Dictionary<AbstractStateResource, AbstractState>, 
														List<AbstractStateResource>, 
														FastString, 
														SceneObject, 
														AbstractStateResource, 
														State, 
														AbstractStateResource, 
														SceneObject, 
														AbstractState>>();
			// Builders are looked up by the exact runtime type of the resource, so a subclass of
			// StateResource needs its own registration.
			buildStateFuncs.Add(typeof(StateResource), BuildState);
			buildStateFuncs.Add(typeof(FinalStateResource), BuildFinalState);

			this.buildTransitionFuncs = new Dictionary<Type, Func<State, 
														AbstractTransitionResource, 
														StateMachine, 
														SceneObject, SceneObject, 
														AbstractTransition[]>>();
			buildTransitionFuncs.Add(typeof(IdEventTransitionResource), BuildIdEventTransition);
			buildTransitionFuncs.Add(typeof(ActionTransitionResource), BuildActionTransition);

			buildOneParamTransitionFuncs = new Dictionary<Type, Func<object, string, System.Reflection.ParameterInfo[], AbstractState, object[], bool, ActionTransition>>();
			// The key is the type of the event handler's first parameter; only bool, float and int
			// one-parameter actions are handled unless more are registered.
			buildOneParamTransitionFuncs.Add(typeof(bool), BuildOneParamTransition<bool>);
			buildOneParamTransitionFuncs.Add(typeof(float), BuildOneParamTransition<float>);
			buildOneParamTransitionFuncs.Add(typeof(int), BuildOneParamTransition<int>);
		}

		/// <summary>
		/// Method for your optional adding of new build state function.
		/// </summary>
		/// <param name="type">Type of state resource.</param>
		/// <param name="func">Func.</param>
		public void RegisterBuildStateFunction(Type type, Func<Dictionary<AbstractStateResource, AbstractState>, 
														List<AbstractStateResource>, 
														FastString, 
														SceneObject, 
														AbstractStateResource, 
														State, 
														AbstractStateResource, 
														SceneObject, 
														AbstractState> func)
		{
			// Dictionary.Add throws on a duplicate type, so a built-in builder cannot be replaced
			// this way.
			buildStateFuncs.Add(type, func);
		}

		/// <summary>
		/// Method for your optional adding of new build transition function.
		/// </summary>
		/// <param name="type">Type of transition resource.</param>
		/// <param name="func">Func.</param>
		public void RegisterBuildTransitionFunction(Type type, Func<State, AbstractTransitionResource, StateMachine, SceneObject, SceneObject, AbstractTransition[]> func)
		{
			buildTransitionFuncs.Add(type, func);
		}

		/// <summary>
		/// Method for your optional adding of new build single param transition function.
		/// </summary>
		/// <param name="type">Type of the action parameter.</param>
		/// <param name="func">Func.</param>
		public void RegisterBuildOneParamTransitionFunction(Type type, Func<object, string, System.Reflection.ParameterInfo[], AbstractState, object[], bool, ActionTransition> func)
		{
			buildOneParamTransitionFuncs.Add(type, func);
		}

		/// <summary>
		/// Finding child state by identifier.
		/// </summary>
		/// <returns>The found state or null.</returns>
		/// <param name="parentState">Parent state.</param>
		/// <param name="stateId">State identifier.</param>
		private static AbstractState FindTargetState(State parentState, FastString stateId)
		{
			AbstractState result = null;
			if (stateId != null)
			{
				// Only direct children are searched, so a target must be a sibling under the same
				// parent, not a deeper descendant.
				for (int i = 0; i < parentState.Children.Count; i++)
				{
					var child = parentState.Children[i];
					if (stateId == child.Id)
					{
						result = child;
						break;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		///  Building whole state machine.
		/// </summary>
		/// <returns>The state machine.</returns>
		/// <param name="so">State Machine's scene object.</param>
		/// <param name="smr">State machine resource.</param>
		/// <param name="sc">Scene for finding try by identifier.</param>
		public StateMachine BuildStateMachine(SceneObject so, StateMachineResource smr, SceneObject sc)
		{
			if (so == null || smr == null)
			{
				return null;
			}

			StateMachine sm = new StateMachine(game, smr.ChildMode);
			// Transitions are collected here and built only after every state exists, because a
			// transition can target a state declared later.
			var statesWithTransitions = new List<AbstractStateResource>(100);
			var sresources = new Dictionary<AbstractStateResource, AbstractState>();
			// Building child states 
			foreach (var i in smr.States.Keys)
			{
				var r = smr.States[i];
				BuildChildState(sresources, statesWithTransitions, i, so, r, sm, smr, sc);
			}

			// Building transitions
			int count = statesWithTransitions.Count;
			for (int j = 0; j < count; j++)
			{
				var r = statesWithTransitions[j] as StateResource;
				// Nested states were added to this list too, so only each state's own transitions
				// are built here.
				if (r == null) continue;
				State s = sresources[r] as State;
				for (int k = 0, count2 = r.Transitions.Count; k < count2; k++)
				{
					BuildTransition(s, r.Transitions[k], sm, so, sc);
				}
			}

			// Setting initial child state of STM 
			SetInitialState(sm, smr);
			// Repost events to objects
			List<SceneObject> objects = new List<SceneObject>();
			// From resource
			if (smr.RepostTargets != null)
			{
				for (int i = 0, count1 = smr.RepostTargets.Length; i < count1; i++) 
					objects.AddRange(sc.FindAllById<SceneObject>(smr.RepostTargets[i]));
			}
			// To so childs
			if (smr.RepostToChild)
			{
				for (int i = 0, count1 = so.Components.All.Count; i < count1; i++) 
				{
					var component = so.Components.All[i] as SceneObject;
					if (component != null)
					{
						objects.Add (component);
					}
				}
			}

			if (objects.Count > 0) 
			{
				// The target list is captured by the handler and fixed at build time; objects
				// whose state machine is null when the event fires are skipped.
				sm.EventPosted += e => {
					for (int j = 0, count1 = objects.Count; j < count1; j++) 
					{
						var sm2 = objects[j].StateMachine;
						if (sm2 != null)
						{
							sm2.PostEvent(e);
						}
					}
				};
			}
			
			return sm;
		}

		/// <summary>
		/// Building child state.
		/// </summary>
		/// <param name="stateResources">Dictionary of stateResource key to state value pairs.</param>
		/// <param name="statesWithTransitions">List of state resources with transitions.</param>
		/// <param name="stateId">State identifier.</param>
		/// <param name="so">SceneObject for injecting properties</param>
		/// <param name="resource">State resource.</param>
		/// <param name="parentState">Parent state.</param>
		/// <param name="parentResource">Parent resource.</param>
		/// <param name="sc">SceneObject for finding Actions.</param>
		protected virtual void BuildChildState(
			Dictionary<AbstractStateResource, AbstractState> stateResources, List<AbstractStateResource> statesWithTransitions, FastString stateId,
			SceneObject so, AbstractStateResource resource, State parentState, AbstractStateResource parentResource, SceneObject sc)
		{
			Func<Dictionary<AbstractStateResource, AbstractState>, 
				List<AbstractStateResource>, 
				FastString, 
				SceneObject, 
				AbstractStateResource, 
				State, 
				AbstractStateResource, 
				SceneObject, 
				AbstractState> func;
			
			// An unregistered resource type is silently skipped, leaving no state and no
			// properties for it.
			buildStateFuncs.TryGetValue(resource.GetType(), out func);
			if (func != null)
			{
				var state = func(stateResources, statesWithTransitions, stateId, so, resource, parentState, parentResource, sc);

				// The enter action is null when no animations resolve.
				state.EnterAction = BuildAnimation(resource.SelfEnterAction, resource.OtherEnterActions, so, sc);
				
				if (resource.SelfProperties != null) BuildSetProperties(state, so, resource.SelfProperties);
				if (resource.OtherProperties != null)
				{
					foreach (var id in resource.OtherProperties.Keys)
					{
						var objs = sc.FindAllById<SceneObject>(id);
						// A value that is not a Dictionary<string, object> becomes null here and
						// is ignored by BuildSetProperties.
						var sp = resource.OtherProperties[id] as Dictionary<string, object>;
						for (int i = 0, count = objs.Count; i < count; i++)
						{
							BuildSetProperties(state, objs[i], sp);
						}
					}
				}
			}
		}

		/// <summary>
		/// Building state.
		/// </summary>
		/// <param name="stateResources">Dictionary of stateResource key to state value pairs.</param>
		/// <param name="statesWithTransitions">List of state resources with transitions.</param>
		/// <param name="stateId">State identifier.</param>
		/// <param name="so">SceneObject for injecting properties</param>
		/// <param name="resource">State resource.</param>
		/// <param name="parent">Parent state.</param>
		/// <param name="parentResource">Parent resource.</param>
		/// <param name="sc">SceneObject for finding Actions.</param>
		protected AbstractState BuildState(
			Dictionary<AbstractStateResource, AbstractState> stateResources, List<AbstractStateResource> statesWithTransitions, FastString stateId,
			SceneObject so, AbstractStateResource resource, State parent, AbstractStateResource parentResource, SceneObject sc)
		{
			StateResource sr = resource as StateResource;
			State state = new State(parent, sr.ChildMode);
			state.Id = stateId;
			// The state is registered before its children are built, so the dictionary holds
			// parents before descendants.
			stateResources[resource] = state;

			// Only states with at least one transition are queued for the second pass.
			if (sr.Transitions.Count != 0)
				statesWithTransitions.Add(resource);

			foreach (var i in sr.States.Keys) {
				var r = sr.States [i];
				BuildChildState (stateResources, statesWithTransitions, i, so, r, state, resource, sc);
			}

			// Runs after children are built so the initial id can be resolved; throws for an
			// exclusive state with children and no match.
			SetInitialState (state, sr);
			return state;
		}

		/// <summary>
		/// Building final state.
		/// </summary>
		/// <param name="stateResources">Dictionary of stateResource key to state value pairs.</param>
		/// <param name="statesWithTransitions">List of state resources with transitions.</param>
		/// <param name="stateId">State identifier.</param>
		/// <param name="so">SceneObject for injecting properties</param>
		/// <param name="resource">State resource.</param>
		/// <param name="parent">Parent state.</param>
		/// <param name="parentResource">Parent resource.</param>
		/// <param name="sc">SceneObject for finding Actions.</param>
		protected AbstractState BuildFinalState(
			Dictionary<AbstractStateResource, AbstractState> stateResources, List<AbstractStateResource> statesWithTransitions, FastString stateId,
			SceneObject so, AbstractStateResource resource, State parent, AbstractStateResource parentResource, SceneObject sc)
		{
			FinalState state = new FinalState(parent);
			stateResources[resource] = state;
			state.Id = stateId;

			return state;
		}
		
		/// <summary>
		/// Building set properties action.
		/// </summary>
		/// <param name="state">State whose entering sets the properties.</param>
		/// <param name="so">SceneObject for injecting properties</param>
		/// <param name="properties">Properties for given resource.</param>
		protected virtual void BuildSetProperties(AbstractState state, SceneObject so, Dictionary<string, object> properties)
		{
			// Each property adds its own Entering handler, so setters run in dictionary order
			// every time the state is entered.
			if (properties == null) return;
			foreach (var i in properties.Keys)
			{
				Action action = BuildersHelper.CreatePropertySetter(so, i, properties[i]);
				if (action != null) {
					state.Entering += action;
				}
			}
		}

		/// <summary>
		/// Setting initial child to state.
		/// </summary>
		/// <param name="state">Parent state.</param>
		/// <param name="sr">Parent state resource.</param>
		private void SetInitialState(State state, StateResource sr)
		{
			if (state.ChildMode == ChildMode.Exclusive)
			{
				state.InitialState = FindTargetState(state, sr.InitialState);
				if (state.Children.Count > 0 && state.InitialState == null) {
					throw new ArgumentException("Bad STM resource: no initial state in exclusive state " + state.Id);
				}
			}
		}
		
		/// <summary>
		///  Building transitions for sources of transitions
		/// </summary>
		/// <param name="stateResources">Dictionary of stateResource key to state value pairs.</param>
		/// <param name="sr">Source state resource.</param>
		/// <param name="sm">State machine.</param>
		/// <param name="so">State machines scene object.</param>
		/// <param name="sc">Scene for finding things by id.</param>
		protected void BuildStateTransitions(Dictionary<AbstractStateResource, AbstractState> stateResources, StateResource sr, StateMachine sm, SceneObject so, SceneObject sc)
		{
			if (sr == null) return;
			// The resource must already be in the map from the build pass; a missing key throws
			// KeyNotFoundException.
			State s = stateResources[sr] as State;
			int count1 = sr.Transitions.Count;
			for (int i = 0; i < count1; i++) 
			{
				BuildTransition(s, sr.Transitions[i], sm, so, sc);
			} 

			foreach (var i in sr.States.Keys) {
				BuildStateTransitions (stateResources, sr.States [i] as StateResource, sm, so, sc);
			}
		}

		/// <summary>
		/// Building single transition with source state.
		/// </summary>
		/// <param name="sourceState">Source state.</param>
		/// <param name="resource">Transition resource.</param>
		/// <param name="so">State machines scene object.</param>
		/// <param name="sc">Scene for finding things by id.</param>
		/// <param name="sm">State machine.</param>
		protected virtual void BuildTransition(State sourceState, AbstractTransitionResource resource, StateMachine sm, SceneObject so, SceneObject sc)
		{
			Func<State, AbstractTransitionResource, StateMachine, SceneObject, SceneObject, AbstractTransition[]> func = null;

			buildTransitionFuncs.TryGetValue (resource.GetType (), out func);
			if (func != null)
			{
				var transitions = func(sourceState, resource, sm, so, sc);
				// One animation instance is shared by every transition built from this resource.
				var ca = BuildAnimation(resource.SelfAnimation, resource.OtherAnimations, so, sc);
				for (int i = 0, count = transitions.Length; i < count; i++)
				{
					var t = transitions[i];
					if (t == null) continue;
					t.Id = resource.Id;
					t.Animation = ca;
					sourceState.AddTransition(t);
				}
			}
		}


		/// <summary>
		/// Building StateMachineIdEventTransition. Should be pushed to dictionary buildTransitionFuncs
		/// </summary>
		/// <returns>The transition.</returns>
		/// <param name="sourceState">State with this transition.</param>
		/// <param name="resource">State Machine Event Transition resource.</param>
		/// <param name="so">State machines scene object.</param>
		/// <param name="sc">Scene for finding things by id.</param>
		/// <param name="sm">State machine.</param>
		protected AbstractTransition[] BuildIdEventTransition(State sourceState, AbstractTransitionResource resource, StateMachine sm, SceneObject so, SceneObject sc)
		{
			var er = resource as IdEventTransitionResource;
			var r = new AbstractTransition[] { 
				new ParamEventTransition<FastString>(er.EventId, 
				                                     string.IsNullOrEmpty(er.TargetStateID) ? 
				                                     	sourceState : 
				                                     	(sourceState.ParentState == null ? 
				                                     		null : 
				                                     		FindTargetState(sourceState.ParentState, er.TargetStateID))) 
			};
			return r;
		}

		/// <summary>
		/// Building ActionTransition. Should be pushed to dictionary buildTransitionFuncs
		/// </summary>
		/// <returns>The transition.</returns>
		/// <param name="sourceState">State with this transition.</param>
		/// <param name="resource">Action transition resource.</param>
		/// <param name="so">State machines scene object.</param>
		/// <param name="sc">Scene for finding things by id.</param>
		/// <param name="sm">State machine.</param>
		protected AbstractTransition[] BuildActionTransition(State sourceState, AbstractTransitionResource resource, StateMachine sm, SceneObject so, SceneObject sc)
		{

			var r = resource as ActionTransitionResource;
			// Senders are the machine's own object when neither object nor state id is given;
			// otherwise objects found by id plus states found by id.
			var obs = ((string.IsNullOrEmpty(r.ObjectID) && string.IsNullOrEmpty(r.StateID)) ? new List<object>() { so } : 
			           		(!string.IsNullOrEmpty(r.ObjectID) ? sc.FindAllById<object>(r.ObjectID) : new List<object>()));

			if (r.StateID != null)
			{
				var states = sm.FindAllStatesById<object>(r.StateID);
				if (states.Count != 0) obs.AddRange(states);
			}

			int count = obs.Count;
			var transitions = new AbstractTransition[count];
			AbstractState s = null;
			if (string.IsNullOrEmpty(r.TargetStateID)) 
			{
				s = sourceState;
			}
			else
			{
				s = sourceState.ParentState == null ? null : FindTargetState(sourceState.ParentState, r.TargetStateID);
			}
			
			for (int i = 0; i < count; i++)
			{
				ActionTransition atr = null;
				var ob = obs[i];
				// With parameters, a slot stays null when the handler type has no parameters or no
				// builder is registered for its first parameter type, so the returned array can
				// contain nulls.
				if (r.ActionParams != null)
				{
					EventKey ek = new EventKey(r.ActionName, ob.GetType());
					System.Reflection.ParameterInfo[] pi = null;
					eventHash.TryGetValue(ek, out pi);
					if (pi == null)
					{
						// GetRuntimeEvent returns null for an unknown event name, and the next
						// line then throws.
						var ei = ob.GetType().GetRuntimeEvent(r.ActionName);						
						pi = ei.EventHandlerType.GetRuntimeMethods().First(m => m.Name == "Invoke").GetParameters();
						if (pi != null) eventHash.Add(ek, pi);
					}

					if (pi != null && pi.Length > 0)
					{						
						Func<object, string, System.Reflection.ParameterInfo[], AbstractState, object[], bool, ActionTransition> func = null;
						buildOneParamTransitionFuncs.TryGetValue(pi[0].ParameterType, out func);
						if (func != null)
						{					
							atr = func(ob, r.ActionName, pi, s, r.ActionParams, r.GenerateEvent);
							transitions[i] = atr;
						}
					}
				}
				else
				{
					atr = new ActionTransition(ob, r.ActionName, s);
					atr.GenerateEvent = r.GenerateEvent;
					transitions[i] = atr;
				}
			}

			return transitions;
		}

		/// <summary>
		/// Builds the one parameter transitions.
		/// </summary>
		/// <returns>The one parameter transition.</returns>
		/// <param name="sender">Action sender.</param>
		/// <param name="action">Action name.</param>
		/// <param name="pi">Parameters of sender's action.</param>
		/// <param name="targetState">State to transfer after action.</param>
		/// <param name="param">Parameters for transition, received from resource.</param>
		/// <param name="generateEvent">If true, transition will generate event.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		protected ActionTransition BuildOneParamTransition<T>(object sender, string action, System.Reflection.ParameterInfo[] pi, AbstractState targetState, object[] param, bool generateEvent) where T: IEquatable<T>
		{
			ActionTransition atr = null;
			// Only handlers with exactly one parameter are supported; only param[0] from the
			// resource is used.
			if (pi.Length == 1)
			{
				atr = new ActionTransition<T>(sender, action, targetState, ResourceConverter.Convert<T>(param[0]));
				atr.GenerateEvent = generateEvent;
			}
			else
			{
				throw new NotSupportedException("Code excluded to avoid exponential code growth with AOT");
			}
			return atr;
		}

		/// <summary>
		/// Building single action
		/// </summary>
		/// <returns>Builded action.</returns>
		/// <param name="selfAnimation">Array of actions names of parent object.</param>
		/// <param name="otherAnimations">Dictionary of pairs Id to animations array.</param>
		/// <param name="so">Parent's scene object.</param>
		/// <param name="sc">Scene for finding things by id.</param>
		protected virtual AbstractIntervalAction BuildAnimation(string[] selfAnimation, Dictionary<string, string[]>	otherAnimations, SceneObject so, SceneObject sc)
		{
			AbstractIntervalAction r = null;
			List<AbstractIntervalAction> l = new List<AbstractIntervalAction>();
			// Adding parent's actions if exist 
			if (selfAnimation != null) 
			{
				AddObjectActionsInList(so, selfAnimation, l);
			}
			// Adding children's actions if any and if exist
			if (otherAnimations != null)
			{
				foreach (var i in otherAnimations.Keys) 
				{
					var objs = sc.FindAllById<SceneObject>(i);
					for (int j = 0, count = objs.Count; j < count; j++) 
					{
						AddObjectActionsInList(objs[j], otherAnimations[i], l);
					}
				}
			}
			// Bulding final actions
			if (l.Count > 1)
			{
				r = new ParallelAction(l);
			}
			else if (l.Count > 0)
			{
				r = l[0];
			}
			return r;
		}

		/// <summary>
		/// Adding single object actions to action's list.
		/// </summary>
		/// <param name="so">Actions owner.</param>
		/// <param name="animations">Array of actions names. </param>
		/// <param name="list">List of intervals actions.</param>
		protected void AddObjectActionsInList(SceneObject so, string[] animations, List<AbstractIntervalAction> list)
		{
			for (int i = 0, count = animations.Length; i < count; i++)
			{
				BuildersHelper.CollectSingleAction(so, animations[i], list);
			}
		}
	}
}
