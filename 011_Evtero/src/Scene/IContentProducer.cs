using System;

namespace Evtero.Scene
{
	/// <summary>
	/// Represents content producers, which are responsible for loading
	/// the content in a background thread, and executing the code in
	/// the main thread context when the content is ready.
	/// </summary>
	/// <typeparam name="T">Content type.</typeparam>
	public interface IContentProducer<T> : IContentProducer
	{
		/// <summary>
		/// Occurs when the content is ready, and this object is in the process
		/// of its execution in the main thread.
		/// </summary>
		event Action<T> ContentReady;

		/// <summary>
		/// Gets the content.
		/// </summary>
		T Content { get; }
	}
}
