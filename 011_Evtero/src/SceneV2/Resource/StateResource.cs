using System.Collections.Generic;
using Evtero.JSON;
using Evtero.States;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// "StateResource"
	/// A state with child states by id and the transitions that leave it.
	/// </summary>
	public class StateResource : AbstractStateResource
	{
		private readonly Dictionary<FastString, AbstractStateResource> states;
		private readonly List<AbstractTransitionResource> transitions;

		/// <summary>
		/// Child states by id; never null.
		/// </summary>
		public Dictionary<FastString, AbstractStateResource> States { get { return states; } }

		/// <summary>
		/// Transitions from this state; never null.
		/// </summary>
		public List<AbstractTransitionResource> Transitions { get { return transitions; } }

		/// <summary>
		/// "initialState": the child entered first when the children are exclusive.
		/// </summary>
		[JSONValue(Name="initialState")]
		public string InitialState;

		/// <summary>
		/// "childMode"
		/// </summary>
		[JSONValue(Name="childMode")]
		public ChildMode ChildMode;

		public StateResource()
		{
			states = new Dictionary<FastString, AbstractStateResource>();
			transitions = new List<AbstractTransitionResource>();
		}
	}
}
