using System;

namespace Evtero.Storage {
  /// <summary>
  /// Describes one entry of a storage: a file or a directory, by its path.
  /// </summary>
  public class StorageEntry : IEquatable<StorageEntry> {
    /// <summary>
    /// Kinds of storage entries.
    /// </summary>
    public enum EntryType {
      File,
      Directory
    }

    public StorageEntry(EntryType type, string path) {
      Type = type;
      Path = path;
    }

    /// <summary>
    /// Gets the path of the entry, as the storage names it.
    /// </summary>
    public string Path { get; private set; }

    /// <summary>
    /// Gets the kind of the entry.
    /// </summary>
    public EntryType Type { get; private set; }

    // Entries compare by value, so a storage can drop an entry that is listed twice.
    public bool Equals(StorageEntry other) {
      return other != null && Type == other.Type && Path == other.Path;
    }

    public override bool Equals(object obj) {
      return Equals(obj as StorageEntry);
    }

    public override int GetHashCode() {
      return (Path == null ? 0 : Path.GetHashCode()) ^ (int)Type;
    }
  }
}
