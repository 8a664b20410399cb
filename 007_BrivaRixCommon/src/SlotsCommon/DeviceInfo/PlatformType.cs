namespace Slots.Common.DeviceInfo
{
    public enum PlatformType
    {
        Android,
        Ios,
        Browser,
        Mobile
    }
}
