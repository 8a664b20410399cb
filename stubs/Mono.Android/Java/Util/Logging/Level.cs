// Stand-in for the Android host (Mono.Android): java.util.logging.Level, the levels of Java's logging.
using Android.Runtime;

namespace Java.Util.Logging
{
    [Register("java/util/logging/Level", DoNotGenerateAcw = true)]
    public class Level : Java.Lang.Object
    {
        readonly int value;

        Level(int value)
        {
            this.value = value;
        }

        /// <summary>Logging switched off: the highest level, as in Java.</summary>
        public static readonly Level Off = new Level(int.MaxValue);

        public int IntValue()
        {
            return value;
        }
    }
}
