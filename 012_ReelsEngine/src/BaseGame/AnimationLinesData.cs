using System.Collections.Generic;

namespace ReelsEngine.BaseGame
{
	/// <summary>
	/// The batches of a win presentation in the order they are shown: item 0 holds all the
	/// winning lines together, the items after it one line each.
	/// </summary>
	public class AnimationLinesData
	{
		private readonly List<AnimationLinesDataItem> items = new List<AnimationLinesDataItem>();

		public AnimationLinesDataItem this[int index]
		{
			get { return items[index]; }
		}

		public int Count
		{
			get { return items.Count; }
		}

		public void Add(AnimationLinesDataItem item)
		{
			items.Add(item);
		}
	}
}
