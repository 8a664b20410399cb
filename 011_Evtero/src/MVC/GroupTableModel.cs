using System.Collections.Generic;

namespace Evtero.MVC
{
	/// <summary>
	/// Represents table models whose items may be gathered in groups.
	/// </summary>
	public abstract class GroupTableModel : AbstractTableModel
	{
		protected readonly List<DataGroup> groups = new List<DataGroup>();

		public IReadOnlyList<DataGroup> Groups
		{
			get { return groups; }
		}
	}
}
