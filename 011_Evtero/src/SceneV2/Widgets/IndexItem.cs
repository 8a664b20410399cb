using System;
using Evtero.Graphics;
using Evtero.MVC;

namespace Evtero.SceneV2.Widgets
{
	/// <summary>
	/// Represents a pair of an index and the sprite frame sheet item associated with it.
	/// </summary>
	public struct IndexItem
	{
		/// <summary>
		/// Gets or sets the item index.
		/// </summary>
		public Index Index;

		/// <summary>
		/// Gets or sets the sprite frame sheet item.
		/// </summary>
		public SpriteFrameSheet Item;
	}
}
