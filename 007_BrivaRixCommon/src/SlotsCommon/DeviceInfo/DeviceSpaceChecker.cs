using System;

namespace Slots.Common.DeviceInfo
{
    /// <summary>
    /// Whether the device has room for what the game downloads; a download that finds too little
    /// says so through GotNotEnoughSpaceMessage.
    /// </summary>
    public class DeviceSpaceChecker
    {
        private readonly IDeviceInfo _deviceInfo;

        public DeviceSpaceChecker(IDeviceInfo deviceInfo)
        {
            _deviceInfo = deviceInfo;
        }

        public event Action GotNotEnoughSpaceMessage = delegate { };

        public bool HasEnoughSpace(long bytes)
        {
            return _deviceInfo.AvailableDeviceFreeSpace >= bytes;
        }

        /// <summary>
        /// True when the bytes fit; else tells the listeners and returns false.
        /// </summary>
        public bool EnsureSpace(long bytes)
        {
            if (HasEnoughSpace(bytes))
                return true;
            GotNotEnoughSpaceMessage();
            return false;
        }
    }
}
