using System;

namespace Slots.Common.DeviceInfo
{
    /// <summary>
    /// What the game turns on or off for the device it runs on.
    /// </summary>
    public class CompatibilityManager
    {
        /// <summary>
        /// The inbox's rich messages need an OS release of at least this major version.
        /// </summary>
        private const int InboxMinimumOsMajorVersion = 4;

        private readonly IDeviceInfo _deviceInfo;

        public CompatibilityManager(IDeviceInfo deviceInfo)
        {
            _deviceInfo = deviceInfo;
        }

        public bool HasTablet
        {
            get { return _deviceInfo.HardwareDeviceType == DeviceType.Pad; }
        }

        /// <summary>
        /// True on an OS release older than the inbox supports; an OS version that does not
        /// parse counts as supported.
        /// </summary>
        public bool DisableInbox
        {
            get
            {
                Version version;
                var osVersion = _deviceInfo.OsVersion ?? string.Empty;
                if (osVersion.IndexOf('.') < 0)
                    osVersion += ".0";
                return Version.TryParse(osVersion, out version) && version.Major < InboxMinimumOsMajorVersion;
            }
        }
    }
}
