using System;
using System.Collections.Generic;
using Evtero.Scene;

namespace Evtero.MVC
{
	/// <summary>
	/// Represents scroll items, which are visual elements of the scroll grid widget.
	/// </summary>
	public interface IScrollItem : IDisposable
	{
		/// <summary>
		/// Gets the read-only list of the scene objects, which make up this scroll item.
		/// </summary>
		IReadOnlyList<SceneObject> Views { get; }

		/// <summary>
		/// Gets the size of this item.
		/// </summary>
		Size ItemSize { get; }
	}
}
