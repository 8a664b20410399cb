namespace Slots.Common.DeviceInfo
{
    /// <summary>
    /// Key-value storage kept apart from the application's settings, for the values that name
    /// the device, so that clearing the settings leaves them.
    /// </summary>
    public interface IConsistentKeyValueStorage : IKeyValueStorage
    {
    }
}
