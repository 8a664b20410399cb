// Stand-in for the Android host (Mono.Android): the clocks an alarm can be set by.
namespace Android.App
{
    public enum AlarmType
    {
        /// <summary>Wall-clock time in milliseconds since 1970-01-01 UTC.</summary>
        Rtc = 1,
    }
}
