using System;
using System.IO;
using Evtero.Zip;

namespace Evtero.Storage {
  /// <summary>
  /// Wrapper around a ZipFile so that we can load from zip files.
  /// </summary>
  public class ZipFile : IDisposable {
    ZipArchive zipArchive;
    string _zipName;

    /// <summary>
    /// Creates a new ZipFile using the specified storage instance.
    /// </summary>
    /// <returns>The new ZipFile.</returns>
    /// <param name="storage">Storage instance to grab the backed stream. Must implement IFileStorage.</param>
    /// <param name="zipName">The name of the zip file.</param>
    /// <param name="caseSensitive">If set to <c>true</c> case sensitive.</param>
    public static ZipFile CreateZipFile(IStorage storage, string zipName, bool caseSensitive = false) {
      // Returns null when there is no storage or the zip cannot be opened, so callers must check
      // before use.
      ZipFile rfile = null;
      if(storage != null) {
        var stream = storage.OpenStream(zipName);
        if(stream != null) {
          // The archive takes the stream from the storage; disposing this ZipFile disposes the
          // archive.
          rfile = new ZipFile(new ZipArchive(stream, caseSensitive, false), zipName);
        }
      }
      return rfile;
    }

    /// <summary>
    /// Creates a new ZipFile on the speicified stream.  This method does not check
    /// if the stream is valid.  Stream must be valid and have read and seek
    /// capabilities.
    /// </summary>
    /// <returns>The new ZipFile.</returns>
    /// <param name="stream">Stream.</param>
    /// <param name="zipName">Zip name.</param>
    /// <param name="caseSensitive">If set to <c>true</c> case sensitive.</param>
    public static ZipFile CreateZipFile(Stream stream, string zipName, bool caseSensitive = false) {
      if(stream == null) {
        return null;
      }
      // The stream is not validated; it must support reading and seeking, as the summary states.
      return new ZipFile(new ZipArchive(stream, caseSensitive, false), zipName);
    }

    /// <summary>
    /// Internal constructor.
    /// </summary>
    /// <param name="zipArchive">The ZipArchive created.</param>
    /// <param name="zipName">Zip name.</param>
    internal ZipFile(ZipArchive zipArchive, string zipName)
    {
      _zipName = zipName;
      this.zipArchive = zipArchive;
    }

    /// <summary>
    /// Get all of the entries at the current storage location.
    /// This method gets all entries that have the same file
    /// seperator count the current location.
    /// </summary>
    public StorageEntry[] GetEntries() {
      StorageEntry[] entries;
      if(zipArchive != null) {
        // The array is sized from Count and filled in enumeration order, so both must agree on the
        // number of items.
        entries = new StorageEntry[zipArchive.Count];
        int i = 0;
        foreach(var item in zipArchive) {
          var type = item.IsDirectory ? StorageEntry.EntryType.Directory : StorageEntry.EntryType.File;
          // Names are the archive's full internal paths; ZipFileStorage filters them by depth.
          entries[i++] = new StorageEntry(type, item.Name);
        }
      } else {
        entries = new StorageEntry[0];
      }
      return entries;
    }

    /// <summary>
    /// Opens a stream at the specified location or will
    /// return null if that stream does not exist.
    /// </summary>
    /// <returns>The stream.</returns>
    /// <param name="name">Name of the stream.</param>
    public Stream OpenStream(string name) {
      Stream rstream = null;
      if(name != null) {
        // After Dispose zipArchive is null and this throws NullReferenceException; only a null
        // name is guarded.
        rstream = zipArchive.OpenStream(name);
      }
      return rstream;
    }

    /// <summary>
    /// Checks to see if a stream with the supplied name exists.
    /// </summary>
    /// <param name='name'>
    /// The name of the stream to check for
    /// </param>
    /// <returns>A boolean value, true if it exists, false if not.</returns>
    public bool ContaintsEntry(string name) {
      return zipArchive.ContainsEntry(name);
    }

    #region IDisposable implementation

    /// <summary>
    /// Releases all resources used by this ZipFile
    /// </summary>
    public void Dispose() {
      if(zipArchive != null) {
        // Setting the field to null makes a second Dispose call a no-op.
        zipArchive.Dispose();
        zipArchive = null;
      }
    }

    #endregion // IDisposable implementation

    #region Object Overrides

    /// <summary>
    /// Returns a System.String that represents the current Evtero.Storage.ZipFile.
    /// </summary>
    /// <returns>A System.String that represents the current Evtero.Storage.ZipFile.</returns>
    public override string ToString() {
      return string.Format("ZipFile: {0}", _zipName);
    }

    #endregion // Object Overrides
  }
}
