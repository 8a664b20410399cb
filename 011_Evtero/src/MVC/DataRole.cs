namespace Evtero.MVC
{
	/// <summary>
	/// Represents data roles defined in the MVC module.
	/// </summary>
	/// <remarks>
	/// All data roles should be implemented by the data view bindings.
	/// </remarks>
	public static class DataRole
	{
		/// <summary>
		/// The actual view data type, <see cref="System.Type"/> instance.
		/// </summary>
		public const int DataType = 1;
		/// <summary>
		/// The item ordering number, zero-based ordinal number of the item
		/// within the associated collection.
		/// </summary>
		public const int Order = 2;
		/// <summary>
		/// First role available to the applications.
		/// </summary>
		public const int UserRole = 4;
	}
}
