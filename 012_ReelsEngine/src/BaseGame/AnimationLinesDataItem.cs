/*
 * Groups the coloring lines, icon positions and integer wild entries of one animation batch into
 * three lists that callers fill in place.
 */
using System;
using System.Collections.Generic;
using ReelsEngine.Lines;

namespace ReelsEngine.BaseGame
{
	public class AnimationLinesDataItem
	{




		private List<Int32> wilds;



		private List<ColoringLine> linesBatch;
		private List<IconIndex> iconsBatch;



		/// <summary>
		/// The getters return the live lists, so anything added through them stays on this item.
		/// </summary>
		public List<ColoringLine> LinesBatch { get { return linesBatch; } }
		public List<IconIndex> IconsBatch { get { return iconsBatch; } }
		public List<Int32> Wilds { get { return wilds; } }



		public AnimationLinesDataItem()
		{
			linesBatch = new List<ColoringLine>();
			iconsBatch = new List<IconIndex>();

			wilds = new List<Int32>();
		}
	}
}
