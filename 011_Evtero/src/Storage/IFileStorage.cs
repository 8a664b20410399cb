using System;

namespace Evtero.Storage
{
	/// <summary>
	/// Represents a <see cref="IStorage"/> object that is backed by the file system.
	/// </summary>
	public interface IFileStorage : IStorage, IDisposable
	{
		/// <summary>
		/// Gets or sets the external file system root directory, which is an absolute
		/// path to the root directory for the relative paths which are used as the
		/// storage elements names for this storage.
		/// </summary>
		/// <exception cref="ArgumentException">The specified root directory is not absolute.</exception>
		string RootDirectory { get; set; }

		/// <summary>
		/// Creates a sub-storage for the specified directory.
		/// </summary>
		/// <param name="directory">A <see cref="RootDirectory"/> sub-directory the storage is using.</param>
		IFileStorage CreateSubStorage(string directory);
	}
}
