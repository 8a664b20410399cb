using System;
using Evtero.Actions;
using Evtero.Scene.Resource;

namespace Evtero.Scene
{
	/// <summary>
	/// Represents action builders, which are responsible for action building as per
	/// game content resources.
	/// </summary>
	public interface IActionBuilder
	{
		/// <summary>
		/// Builts an action for the specified animation resource.
		/// </summary>
		/// <param name="destObject">Scene object to build the action for.</param>
		/// <param name="resource"><see cref="Animation"/> resource to build the action by.</param>
		/// <exception cref="ArgumentException">Failed to build the action by the specified resource,
		/// probably because this builder is unable to deal with the specified resource.</exception>
		AbstractIntervalAction BuildAction(object destObject, Animation resource);

		/// <summary>
		/// Builts an action for the specified animation resource, and returns the built action along
		/// with the effect types that were involved in the action.
		/// </summary>
		/// <param name="destObject">Scene object to build the action for.</param>
		/// <param name="resource"><see cref="Animation"/> resource to build the action by.</param>
		/// <exception cref="ArgumentException">Failed to build the action by the specified resource,
		/// probably because this builder is unable to deal with the specified resource.</exception>
		Tuple<AbstractIntervalAction, Type[]> BuildActionAndEffectTypes(object destObject, Animation resource);
	}
}
