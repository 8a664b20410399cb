namespace Slots.Common.DeviceInfo
{
    public static class DeviceInfoExtensions
    {
        /// <summary>
        /// The application version with the platform and the resource set it runs, e.g.
        /// "1.35.4 Android Phone".
        /// </summary>
        public static string GetFullVersion(this IDeviceInfo deviceInfo)
        {
            return deviceInfo.ApplicationVersion + " " + deviceInfo.PlatformType + " " + deviceInfo.ResourcesDeviceType;
        }
    }
}
