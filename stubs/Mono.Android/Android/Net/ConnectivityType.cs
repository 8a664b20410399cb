// Stand-in for the Android host (Mono.Android): the kinds of network a device connects through.
namespace Android.Net
{
    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1,
    }
}
