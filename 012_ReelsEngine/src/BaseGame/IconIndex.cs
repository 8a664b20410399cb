/*
 * Identifies an icon cell by reel, line and drawable index; equality and hashing use only these
 * three, so IsAnimated never changes a match.
 */
namespace ReelsEngine.BaseGame
{
	public class IconIndex
	{
		public int Line;
		public int Reel;
		public int DrawableIndex;
		public bool IsAnimated;

		protected bool Equals(IconIndex other)
		{
			return Line == other.Line && Reel == other.Reel && DrawableIndex == other.DrawableIndex;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int hashCode = Line;
				hashCode = (hashCode * 397) ^ Reel;
				hashCode = (hashCode * 397) ^ DrawableIndex;
				return hashCode;
			}
		}

		/// <summary>
		/// Takes reel before line, the reverse of the field order.
		/// </summary>
		public IconIndex(int reel, int line, int drawIndex, bool isAnimated = true)
		{
			Reel = reel;
			Line = line;
			DrawableIndex = drawIndex;
			IsAnimated = isAnimated;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			if (obj.GetType() != this.GetType()) return false;
			return Equals((IconIndex)obj);
		}
	}
}
