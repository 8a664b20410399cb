using System;

namespace Evtero.Storage
{
	/// <summary>
	/// Represent the platform-specific file system.
	/// </summary>
	public interface IFileSystem : IDisposable
	{
		/// <summary>
		/// Gets the path of a special purpose directory.
		/// </summary>
		/// <param name="folder">Special folder to get the path for.</param>
		string GetFolderPath(SpecialFolder folder);

		/// <summary>
		/// Gets the storage for obtaining the application resources or assets.
		/// </summary>
		IFileStorage AssetStorage { get; }

		/// <summary>
		/// Creates and returns the storage object for the specified path.
		/// </summary>
		/// <param name="path">Absolute file system path to create the storage with.</param>
		IFileStorage CreateAssetStorage(string path);
	}
}
