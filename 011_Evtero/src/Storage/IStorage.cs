using System;
using System.IO;

namespace Evtero.Storage
{
	/// <summary>
	/// Represents an object capable to access the application data.
	/// </summary>
	public interface IStorage : IDisposable
	{
		/// <summary>
		/// Opens the <see cref="Stream"/> object for the specified stream name.
		/// </summary>
		/// <param name="name">name of the file to open.</param>
		Stream OpenStream(string name);

		/// <summary>
		/// Determined whether the storage entry with the specified name exists.
		/// </summary>
		/// <param name="name">Storage entry name.</param>
		bool StreamExists(string name);

		/// <summary>
		/// Given the specified storage entry path, finds the directory name.
		/// </summary>
		/// <param name="path">Absolute or relative path to use to find the directory name.</param>
		string GetDirectoryName(string path);

		/// <summary>
		/// Given the specified storage entry path, finds the file name.
		/// </summary>
		/// <param name="path">Absolute or relative path to use to find the file name.</param>
		string GetAssetName(string path);

		/// <summary>
		/// Combines the specified absolute or relative paths into one.
		/// </summary>
		/// <param name="path1">First path to append <paramref name="path2"/> to.</param>
		/// <param name="path2">Second path to append to <paramref name="path1"/>.</param>
		string CombinePath(string path1, string path2);

		/// <summary>
		/// Gets an array of storage entries, which describe the content of this storage.
		/// </summary>
		StorageEntry[] GetEntries();
	}
}
