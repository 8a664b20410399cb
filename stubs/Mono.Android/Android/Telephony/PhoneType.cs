// Stand-in for the Android host (Mono.Android): the kinds of phone radio.
namespace Android.Telephony
{
    public enum PhoneType
    {
        None = 0,
        Gsm = 1,
        Cdma = 2,
        Sip = 3,
    }
}
