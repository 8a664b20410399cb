namespace Slots.Common.DeviceInfo
{
    /// <summary>
    /// The identifiers the server knows this installation and this device by.
    /// </summary>
    public interface IIdService
    {
        string GetUdid();

        string GetNativeUdid();
    }
}
