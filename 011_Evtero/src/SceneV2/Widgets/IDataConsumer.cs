using System;
using Evtero.MVC;

namespace Evtero.SceneV2.Widgets
{
	/// <summary>
	/// Represents objects that can consume the model data.
	/// </summary>
	public interface IDataConsumer
	{
		/// <summary>
		/// Indicates whether the data item at the specified index is needed.
		/// </summary>
		bool NeedData(Index index);
	}
}
