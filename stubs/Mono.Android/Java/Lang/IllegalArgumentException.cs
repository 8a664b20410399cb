// Stand-in for the Android host (Mono.Android): java.lang.IllegalArgumentException.
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/IllegalArgumentException", DoNotGenerateAcw = true)]
    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException()
        {
        }

        public IllegalArgumentException(string message) : base(message)
        {
        }

        public IllegalArgumentException(Throwable throwable) : base(throwable)
        {
        }
    }
}
