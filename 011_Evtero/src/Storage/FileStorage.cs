using System;
using System.IO;

namespace Evtero.Storage {
  /// <summary>
  /// A storage solution based around the file I/O.  This
  /// uses things like File and Directory to get information
  /// on achive availablity and location.
  /// </summary>
  public class FileStorage : IFileStorage {
    bool _isDisposed;

    /// <summary>
    /// Creates a FileStorage instance based on the 
    /// supplied root directory.
    /// </summary>
    /// <param name='rootDir'>
    /// Root dir.
    /// </param>
    public FileStorage(string rootDir) {
      RootDirectory = rootDir;
    }

    /// <summary>
    /// Gets the directory name.
    /// </summary>
    /// <returns>The directory name.</returns>
    /// <param name="path">Path.</param>
    public string GetDirectoryName(string path) {
      return Path.GetDirectoryName(path);
    }

    /// <summary>
    /// Gets the name of the asset.
    /// </summary>
    /// <returns>The asset name.</returns>
    /// <param name="path">Path.</param>
    public string GetAssetName(string path) {
      return Path.GetFileName(path);
    }

    /// <summary>
    /// Combines the path.
    /// </summary>
    /// <returns>The path.</returns>
    /// <param name="path1">Path1.</param>
    /// <param name="path2">Path2.</param>
    public string CombinePath(string path1, string path2) {
      return Path.Combine(path1, path2);
    }

    /// <summary>
    /// Check to see if the specified stream exists.
    /// </summary>
    /// <param name="name">Name.</param>
    public bool StreamExists(string name) {
      // A null RootDirectory means the name is used as given, relative to the process working
      // directory; otherwise it is resolved under the root.
      string fullPath = RootDirectory == null ? name : Path.GetFullPath(Path.Combine(RootDirectory, name));
      return File.Exists(fullPath);
    }

    /// <summary>
    /// Opens the specified stream.
    /// </summary>
    /// <returns>The stream.</returns>
    /// <param name="name">Name.</param>
    public Stream OpenStream(string name) {
      // Only OpenStream checks for disposal; the other members keep working after Dispose.
      if(_isDisposed) {
        throw new ObjectDisposedException(ToString());
      }
      Stream rstream = null;
      // A null name, or a file that does not exist, yields null rather than an exception, so
      // callers must check the result.
      if(name != null) {
        string fullPath = RootDirectory == null ? name : Path.GetFullPath(Path.Combine(RootDirectory, name));
        if(File.Exists(fullPath)) {
          rstream = File.OpenRead(fullPath);
        }
      }
      return rstream;
    }

    /// <summary>
    /// Gets or sets the root directory.
    /// </summary>
    /// <value>The root directory.</value>
    public string RootDirectory { get; set; }

    /// <summary>
    /// Creates a sub storage.
    /// </summary>
    /// <returns>The sub storage.</returns>
    /// <param name="directory">Directory.</param>
    public IFileStorage CreateSubStorage(string directory) {
      // Unlike StreamExists, this does not guard a null RootDirectory; Path.Combine then throws
      // ArgumentNullException.
      return new FileStorage(Path.Combine(RootDirectory, directory));
    }

    /// <summary>
    /// Release all resources.
    /// </summary>
    public void Dispose() {
      // Nothing is released here because each opened stream belongs to its caller.
      _isDisposed = true;
    }

    /// <summary>
    /// Returns a System.String that represents the current Evtero.Storage.FileStorage.
    /// </summary>
    /// <returns>A System.String that represents the current Evtero.Storage.FileStorage.</returns>
    public override string ToString() {
      return string.Format("FileStorage(RootDirectory: {0})", RootDirectory);
    }

    /// <summary>
    /// Get all of the entires at the current specified storage location.
    /// </summary>
    public StorageEntry[] GetEntries() {
      // Entries carry full paths, not names relative to RootDirectory, e.g. "/data/app/img" rather
      // than "img".
      var directory = new DirectoryInfo(RootDirectory);
      var fileInfos = directory.GetFileSystemInfos();
      var ret = new StorageEntry[fileInfos.Length];
      for(int i = 0; i < fileInfos.Length; ++i) {
        StorageEntry.EntryType type = fileInfos[i] is DirectoryInfo ? StorageEntry.EntryType.Directory : StorageEntry.EntryType.File;
        ret[i] = new StorageEntry(type, fileInfos[i].FullName);
      }
      return ret;
    }
  }
}
