namespace Evtero.Graphics
{
	/// <summary>
	/// A set of polylines read together, such as the paylines of a slot machine.
	/// </summary>
	public class PolylineSheet
	{
		private readonly PolylineData[] _lines;

		public PolylineSheet(PolylineData[] lines)
		{
			_lines = lines;
		}

		public PolylineData this[int index]
		{
			get { return _lines[index]; }
		}

		public int Count
		{
			get { return _lines.Length; }
		}
	}
}
