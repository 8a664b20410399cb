using System;

namespace Evtero.Scene
{
	/// <summary>
	/// Names an interface that a member's value provides, as effect interfaces for an effect.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
	public class InterfaceTypeAttribute : Attribute
	{
		public InterfaceTypeAttribute(Type type)
		{
			Type = type;
		}

		public Type Type { get; private set; }
	}
}
