using System.IO;

namespace Evtero.Storage {
  /// <summary>
  /// A storage over a zip file that lies in a FileStorage, such as the application package.
  /// It opens the zip file itself and closes it when disposed; the entries are read through a
  /// ZipFileStorage rooted at RootDirectory.
  /// </summary>
  public class ZipStorage : IFileStorage {
    ZipFile zipFile;
    ZipFileStorage storage;

    /// <summary>
    /// Opens the zip file for use.
    /// </summary>
    /// <param name="zipName">Name of the zip file in <paramref name="fileStorage"/>.</param>
    /// <param name="fileStorage">The storage that holds the zip file.</param>
    /// <param name="caseSensitive">If set to <c>true</c> entry names are case sensitive.</param>
    public ZipStorage(string zipName, FileStorage fileStorage, bool caseSensitive) {
      zipFile = ZipFile.CreateZipFile(fileStorage, zipName, caseSensitive);
      storage = new ZipFileStorage(zipFile, "");
    }

    /// <summary>
    /// Gets or sets the root directory in the zip file.
    /// </summary>
    /// <value>The root directory.</value>
    public string RootDirectory {
      get { return storage.RootDirectory; }
      // A trailing "/" is added as ZipFileStorage's constructor does, so GetEntries filters right.
      set { storage.RootDirectory = string.IsNullOrEmpty(value) || value.EndsWith("/") ? value : value + "/"; }
    }

    public IFileStorage CreateSubStorage(string directory) {
      return storage.CreateSubStorage(directory);
    }

    public StorageEntry[] GetEntries() {
      return storage.GetEntries();
    }

    public string GetDirectoryName(string path) {
      return storage.GetDirectoryName(path);
    }

    public string GetAssetName(string path) {
      return storage.GetAssetName(path);
    }

    public string CombinePath(string path1, string path2) {
      return storage.CombinePath(path1, path2);
    }

    public bool StreamExists(string name) {
      return storage.StreamExists(name);
    }

    public Stream OpenStream(string name) {
      return storage.OpenStream(name);
    }

    /// <summary>
    /// Gives back the storage's reference to the zip file; the file closes once sub storages made
    /// from this one are disposed too.
    /// </summary>
    public void Dispose() {
      if(zipFile != null) {
        storage.Dispose();
        zipFile = null;
      }
    }
  }
}
