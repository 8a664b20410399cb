/*
 * Holds a reel icon's index and how many positions it spans; more than one marks it long.
 */
namespace ReelsEngine
{
	public class IconDescr
	{
		public IconDescr(int iconIndex, int length = 1)
		{
            IconIndex = iconIndex;
            Length = length;
		}

		public bool IsLong
		{
			get
			{
				return Length > 1;
			}
		}

		public int IconIndex
		{
			get;
			set;
		}

		public int Length
		{
			get;
			set;
		}
	}
}
