using Slots.Common.DeviceInfo;

namespace Slots.Common.Machines
{
    /// <summary>
    /// The packages installed on the device and their versions, kept across runs.
    /// </summary>
    public class PackageManager
    {
        private const string VersionKey = "PackageVersion_";

        private readonly IKeyValueStorage _storage;

        public PackageManager(IKeyValueStorage storage)
        {
            _storage = storage;
        }

        /// <summary>
        /// The version installed, 0 for none.
        /// </summary>
        public int GetInstalledVersion(string packageName)
        {
            return _storage.Get(VersionKey + packageName, 0);
        }

        public void SetInstalled(string packageName, int version)
        {
            _storage.Put(VersionKey + packageName, version);
        }

        public void Remove(string packageName)
        {
            _storage.Remove(VersionKey + packageName);
        }
    }
}
