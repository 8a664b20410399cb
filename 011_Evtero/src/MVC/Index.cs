namespace Evtero.MVC
{
	/// <summary>
	/// Represents the place of an item in a model: its row and column. Two indexes of the same
	/// model, row and column are equal.
	/// </summary>
	public class Index
	{
		public Index(AbstractModel model, int row, int column)
		{
			Model = model;
			Row = row;
			Column = column;
		}

		public AbstractModel Model { get; private set; }

		public int Row { get; private set; }

		public int Column { get; private set; }

		public override bool Equals(object obj)
		{
			var other = obj as Index;
			return other != null && other.Model == Model && other.Row == Row && other.Column == Column;
		}

		public override int GetHashCode()
		{
			return (Row * 397) ^ Column;
		}

		public static bool operator ==(Index a, Index b)
		{
			return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
		}

		public static bool operator !=(Index a, Index b)
		{
			return !(a == b);
		}
	}
}
