using System;
using System.Collections.Generic;
using Evtero.MVC;

namespace Evtero.SceneV2.Widgets
{
	/// <summary>
	/// Represents objects capable to produce pages of <see cref="Index"/> objects
	/// from the client <see cref="IDataConsumer"/> objects.
	/// </summary>
	public interface IPageCreator
	{
		/// <summary>
		/// Gets the data container which was provided to this object.
		/// </summary>
		IDataConsumer DataContainer { get; set; }

		/// <summary>
		/// Gets a page with elements adjacent to the specified index.
		/// </summary>
		/// <param name="index">Centering index for the page.</param>
		/// <returns>A list of indexes consisting of an odd number of items that contains the specified index.
		/// If the specified index is at the margin of the model, the returned list may contain a lesser number
		/// of items.</returns>
		List<Index> GetPage(Index index);
	}
}
