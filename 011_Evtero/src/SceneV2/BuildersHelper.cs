using System;
using System.Collections.Generic;
using Evtero.Actions;
using Evtero.Scene;

namespace Evtero.SceneV2
{
	/// <summary>
	/// What the builders do to objects by name: set a registered property from a resource value,
	/// and find a named action.
	/// </summary>
	public static class BuildersHelper
	{
		/// <summary>
		/// Sets the property with the value converted to its type; nothing happens for a null
		/// target or a property the target's class does not register.
		/// </summary>
		public static void SetProperty<T>(T target, string name, object value)
		{
			var component = target as ReflectComponent;
			var holder = component == null ? null : component.PropertyMap.GetPropertyHolder(name);
			if (holder != null)
				holder.SetObject(component, ResourceConverter.Convert(holder.PropertyType.Type, value));
		}

		/// <summary>
		/// What sets the property later, with the value converted now; null for a property the
		/// object's class does not register.
		/// </summary>
		public static Action CreatePropertySetter(SceneObject so, string name, object value)
		{
			var holder = so.PropertyMap.GetPropertyHolder(name);
			if (holder == null)
				return null;
			object converted = ResourceConverter.Convert(holder.PropertyType.Type, value);
			return () => holder.SetObject(so, converted);
		}

		/// <summary>
		/// Adds the object's action of that name to the list, when it has one.
		/// </summary>
		public static void CollectSingleAction(SceneObject so, string name, List<AbstractIntervalAction> list)
		{
			AbstractIntervalAction action;
			if (so.Actions.TryGetValue(FastString.Make(name), out action))
				list.Add(action);
		}
	}
}
