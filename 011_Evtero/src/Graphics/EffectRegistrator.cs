using System;
using System.Collections.Generic;

namespace Evtero.Graphics
{
	/// <summary>
	/// The effects a game can make, each under the interface its settings are reached through
	/// (IMultiTexture, IMask...). Composing gives an effect that does what the given one does and
	/// what the interface asks; one effect can't yet be merged into another of a different kind.
	/// </summary>
	public class EffectRegistrator
	{
		private readonly RenderSupport _renderSupport;
		private readonly Dictionary<Type, Func<RenderSupport, Effect>> _factories = new Dictionary<Type, Func<RenderSupport, Effect>>();

		public EffectRegistrator(RenderSupport renderSupport)
		{
			_renderSupport = renderSupport;
		}

		/// <summary>
		/// Registers, or replaces, how the effect reached through the interface is made.
		/// </summary>
		public void Register(Type type, Func<RenderSupport, Effect> create)
		{
			_factories[type] = create;
		}

		/// <summary>
		/// The registered interface whose name is the given one, with or without its leading "I",
		/// in any case; null when none is.
		/// </summary>
		public Type FindType(string name)
		{
			foreach (var type in _factories.Keys)
			{
				if (string.Equals(type.Name, name, StringComparison.OrdinalIgnoreCase) ||
					string.Equals(type.Name, "I" + name, StringComparison.OrdinalIgnoreCase))
					return type;
			}
			return null;
		}

		/// <summary>
		/// A new effect reached through the interface; null when none is registered for it.
		/// </summary>
		public Effect CreateEffect(Type type)
		{
			Func<RenderSupport, Effect> create;
			return _factories.TryGetValue(type, out create) ? create(_renderSupport) : null;
		}

		/// <summary>
		/// The effect itself when it already offers the interface (or there is no interface), a
		/// new effect of the interface when there is no effect.
		/// </summary>
		public Effect ComposeEffect(Effect effect, Type type)
		{
			if (type == null || type.IsInstanceOfType(effect))
				return effect;
			if (effect == null)
				return CreateEffect(type);
			throw new NotSupportedException("a " + effect.Type.Name + " effect can't be combined with " + type.Name);
		}
	}
}
