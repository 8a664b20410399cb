using Evtero;

namespace Slots.Common.DeviceInfo
{
    /// <summary>
    /// What the platform tells of the device and the installed application.
    /// </summary>
    public interface IDeviceInfo
    {
        string ApplicationVersion { get; }

        ClientType StandaloneClientType { get; }

        ClientType SocialNetworkClientType { get; }

        PlatformType PlatformType { get; }

        DeviceType HardwareDeviceType { get; }

        DeviceType ResourcesDeviceType { get; }

        /// <summary>
        /// The screen size the resources are made for.
        /// </summary>
        Size ResourcesSize { get; }

        string DeviceName { get; }

        string OsName { get; }

        string OsVersion { get; }

        string VendorId { get; }

        string DeviceUniqueIdentifier { get; }

        string MacAddress { get; }

        string Carrier { get; }

        int MNC { get; }

        int MCC { get; }

        /// <summary>
        /// Hours from UTC.
        /// </summary>
        double TimeZoneOffset { get; }

        /// <summary>
        /// Bytes free where the application keeps its downloads.
        /// </summary>
        long AvailableDeviceFreeSpace { get; }

        long AvailableMemory { get; }

        long MemoryUsage { get; }

        string GetAdvertisingId();

        bool IsLimitedTracking();
    }
}
