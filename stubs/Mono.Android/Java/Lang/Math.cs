// Stand-in for the Android host (Mono.Android): java.lang.Math.
namespace Java.Lang
{
    public static class Math
    {
        public static long Min(long a, long b)
        {
            return System.Math.Min(a, b);
        }
    }
}
