using System;
using Evtero.Actions;
using Evtero.SceneV2.Resource;

namespace Evtero.SceneV2
{
	/// <summary>
	/// Represents action builders, which are responsible for action building as per
	/// game content resources.
	/// </summary>
	public interface IActionBuilder
	{
		/// <summary>
		/// Builts an action from the specified animation resource.
		/// </summary>
		/// <param name="name">Animation name.</param>
		/// <param name="destObject">Scene object to build the action for.</param>
		/// <param name="actionsResource">Resource containing actions by this name.</param>
		/// <exception cref="ArgumentException">Failed to build the action by the specified resource,
		/// probably because this builder is unable to deal with the specified resource.</exception>
		AbstractIntervalAction BuildAction(FastString name, GameComponent destObject, ActionsResource actionsResource);

		/// <summary>
		/// Builts an action for the specified animation resource.
		/// </summary>
		/// <param name="destObject">Scene object to build the action for.</param>
		/// <param name="resource"><see cref="Animation"/> resource to build the action by.</param>
		/// <param name="actionsResource">Resource containing actions.</param>
		/// <exception cref="ArgumentException">Failed to build the action by the specified resource,
		/// probably because this builder is unable to deal with the specified resource.</exception>
		AbstractIntervalAction BuildAction(object resource, GameComponent destObject, ActionsResource actionsResource);
	}
}
