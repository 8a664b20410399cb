using System;

namespace Evtero.Scene
{
	/// <summary>
	/// Represents content consumers.
	/// </summary>
	public interface IContentConsumer
	{
		/// <summary>
		/// Sets the content producer for the content at the specified index.
		/// </summary>
		/// <param name="index">Index of the content to set the content producer for.</param>
		/// <returns>Content producer client currently assigned for the content at the specified <paramref name="index"/>.</returns>
		IContentProducer this[int index] { set; }
	}
}
