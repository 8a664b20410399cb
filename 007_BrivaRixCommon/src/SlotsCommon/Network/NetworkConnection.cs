namespace Slots.Common.Network
{
    public enum NetworkConnection
    {
        None,
        Celluler,
        Wifi
    }
}
