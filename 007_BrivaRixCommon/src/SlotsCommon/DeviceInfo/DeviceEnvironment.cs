namespace Slots.Common.DeviceInfo
{
    /// <summary>
    /// The device environment the downloads run in.
    /// </summary>
    public class DeviceEnvironment
    {
    }
}
