// Stand-in for the Android host (Mono.Android): java.lang.RuntimeException.
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/RuntimeException", DoNotGenerateAcw = true)]
    public class RuntimeException : Exception
    {
        public RuntimeException()
        {
        }

        public RuntimeException(string message) : base(message)
        {
        }

        public RuntimeException(Throwable throwable) : base(throwable.GetType().FullName + ": " + throwable.Message, throwable)
        {
        }
    }
}
