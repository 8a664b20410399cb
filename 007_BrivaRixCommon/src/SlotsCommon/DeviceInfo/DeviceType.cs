namespace Slots.Common.DeviceInfo
{
    public enum DeviceType
    {
        Phone,
        Pad,
        Mobile
    }
}
