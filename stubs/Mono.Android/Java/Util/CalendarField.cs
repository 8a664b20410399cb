// Stand-in for the Android host (Mono.Android): the fields of a java.util.Calendar.
namespace Java.Util
{
    public enum CalendarField
    {
        Millisecond = 14,
    }
}
