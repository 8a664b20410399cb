using System;
using System.IO;

namespace Evtero.Storage {
  /// <summary>
  /// A FileStorage solution based on a zip file.
  /// </summary>
  public class ZipFileStorage : IFileStorage
  {
    ZipFile zipFile;

    /// <summary>
    /// Creates a new ZipFileStorage for use.
    /// </summary>
    /// <param name="zipFile">Zip file that was created.</param>
    /// <param name="rootDir">The root directory in the zip file for packaging.</param>
    public ZipFileStorage(ZipFile zipFile, string rootDir) {
      // A trailing "/" is added so the StartsWith prefix test in GetEntries does not match sibling
      // folders: "img" becomes "img/", which excludes "img2/a.png".
      RootDirectory = string.IsNullOrEmpty(rootDir) || rootDir.EndsWith("/") ? 
                      rootDir : rootDir + "/";
      this.zipFile = zipFile;
      // The zip file is shared between a storage and its sub storages; each holds a reference that
      // it gives back in Dispose.
      this.zipFile.AddReference();
    }

    /// <summary>
    /// Gets or sets the root directory.
    /// </summary>
    /// <value>The root directory.</value>
    public string RootDirectory { get; set; }

    /// <summary>
    /// Creates a sub storage.
    /// </summary>
    /// <returns>Newly created sub storage.</returns>
    /// <param name="directory">Directory to create the sub storage at.</param>
    public IFileStorage CreateSubStorage(string directory) {
      return new ZipFileStorage(zipFile, Path.Combine(RootDirectory ?? "", directory));
    }

    /// <summary>
    /// Get all of the entries at the current storage location.
    /// This method gets all entries that have the same file
    /// seperator count the current location.
    /// </summary>
    public StorageEntry[] GetEntries() {
      var entries = new SetArray<StorageEntry>();
      var seperators = new char[]{ Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
      // With a trailing separator the root splits into one extra empty part: "img/" gives 2 parts
      // and "" gives 1.
      int splitCount = (RootDirectory ?? "").Split(seperators).Length;
      foreach(var entry in zipFile.GetEntries()) {
        if(entry.Path.StartsWith(RootDirectory ?? "")) {
          string[] strsplit = entry.Path.Split(seperators);
          // A file directly under the root has the same part count, e.g. "img/a.png" gives 2. A
          // directory entry ends in a separator, so it has one more part, e.g. "img/sub/" gives 3.
          if((entry.Type == StorageEntry.EntryType.File && strsplit.Length == splitCount) || 
             (entry.Type == StorageEntry.EntryType.Directory && strsplit.Length == splitCount + 1)) {
            entries.Add(new StorageEntry(entry.Type, entry.Path)); 
          } 
        }
      }
      // SetArray drops duplicates, so an entry that is listed twice shows up only once.
      return entries.Array;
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
      // Path.Combine uses the platform separator; it matches zip paths only where that separator
      // is "/".
      return zipFile.ContaintsEntry(RootDirectory == null ? name : Path.Combine(RootDirectory, name));
    }

    /// <summary>
    /// Opens the specified stream.
    /// </summary>
    /// <returns>The stream.</returns>
    /// <param name="name">Name.</param>
    public Stream OpenStream(string name) {
      Stream rstream = null;
      if(zipFile != null && name != null) {
       rstream = zipFile.OpenStream(RootDirectory == null ? name : Path.Combine(RootDirectory, name));
        // Zip entry streams may not be seekable, so they are copied into memory. This matches the
        // seekable streams the other storages return.
        if(rstream != null && !rstream.CanSeek) {
          var tempStream = new MemoryStream();
          rstream.CopyTo(tempStream);
          tempStream.Seek(0, SeekOrigin.Begin);
          // The original entry stream is disposed once it has been copied; the caller owns only
          // the returned copy.
          rstream.Dispose();
          rstream = tempStream;
        }
      }
      return rstream;
    }

    #region IDisposable implementation

    /// <summary>
    /// Dispose implementation.
    /// </summary>
    public void Dispose () {
      if(zipFile != null) {
        // Release gives back the reference taken in the constructor, so the shared zip file stays
        // open while other storages still use it.
        zipFile.Release();
        zipFile = null;
      }
    }

    #endregion // IDisposable implementation

    /// <summary>
    /// Returns a System.String that represents the current Evtero.Storage.ZipFileStorage.
    /// </summary>
    /// <returns>A System.String that represents the current Evtero.Storage.ZipFileStorage.</returns>
    public override string ToString() {
      // After Dispose zipFile is null, so this throws NullReferenceException.
      return string.Format("ZipFileStorage(ZipPath: {0})", Path.Combine(RootDirectory, zipFile.ToString()));
    }
  }
}
